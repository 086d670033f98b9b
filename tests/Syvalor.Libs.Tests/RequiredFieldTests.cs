/*
 * Covers the required-field registry, which holds pairs of group id and field name, saves them to
 * a JSON file and loads them back. Field groups are found by reflection over attribute-marked
 * classes in an assembly, and each group reports which of its fields are required. After
 * subscribing, setting a field's IsRequired writes through to the shared
 * RequiredFieldManager.Instance, and DataAnnotations validation of the marked properties follows
 * that shared registry.
 */
using Syvalor.Libs.Comum.Attributes;
using Syvalor.Libs.Comum.Util;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using Xunit;

namespace Syvalor.Libs.Tests
{
    /// <summary>
    /// Group 90 ties the class to the field attributes below; Livre has no attribute and is not
    /// part of the group.
    /// </summary>
    [RequiredFieldGroup(90, "Cliente")]
    public class ClienteComCamposObrigatorios
    {
        [RequiredField(90, "Nome")]
        public string Nome { get; set; }

        [RequiredField(90, "Email")]
        public string Email { get; set; }

        public string Livre { get; set; }
    }

    public class RequiredFieldTests
    {
        [Fact]
        public void ManagerGuardaCamposESobreviveASalvarECarregar()
        {
            File.Delete(Path.Combine(Diretorios.Raiz().FullName, "required-configs.json"));
            var vazio = new RequiredFieldManager();
            // Loading when no file exists gives an empty registry instead of failing.
            vazio.Load();
            Assert.False(vazio.IsRequired(1, "Nome"));

            var manager = new RequiredFieldManager();
            manager.AddField(1, "Nome");
            // Adding the same pair twice, then removing one of two fields in group 2, must leave
            // only Nome and Cpf once the file is reloaded.
            manager.AddField(1, "Nome");
            manager.AddField(2, "Cpf");
            manager.AddField(2, "Rg");
            manager.RemoveField(2, "Rg");
            manager.Save();

            var carregado = new RequiredFieldManager();
            carregado.Load();
            Assert.True(carregado.IsRequired(1, "Nome"));
            Assert.True(carregado.IsRequired(2, "Cpf"));
            Assert.False(carregado.IsRequired(2, "Rg"));
            // Required flags are kept per group: Nome is required in group 1 but not in group 2.
            Assert.False(carregado.IsRequired(2, "Nome"));
            carregado.RemoveField(1, "Nome");
            Assert.False(carregado.IsRequired(1, "Nome"));
        }

        [Fact]
        public void GruposDosAtributosLevamOsCamposAoManagerEAValidacao()
        {
            var manager = new RequiredFieldManager();
            manager.AddField(90, "Email");
            // Only ClienteComCamposObrigatorios carries the group attribute in this assembly, so
            // Single finds it; the IsRequired flags come from this local manager, where only Email
            // was added.
            var grupo = manager.GetFieldGroups(typeof(ClienteComCamposObrigatorios).Assembly).Single();
            Assert.Equal(90, grupo.GroupId);
            Assert.Equal("Cliente", grupo.Name);
            Assert.Equal(new[] { "Nome", "Email" }, grupo.Fields.Select(x => x.Name));
            Assert.Equal(new[] { false, true }, grupo.Fields.Select(x => x.IsRequired));

            var cliente = new ClienteComCamposObrigatorios();
            // Email is marked required only on the local manager, and an empty Email still passes
            // validation.
            Assert.Empty(Valida(cliente));

            grupo.SubscribeToFields();
            grupo.Fields[0].IsRequired = true;
            Assert.True(RequiredFieldManager.Instance.IsRequired(90, "Nome"));
            Assert.Equal(new[] { nameof(cliente.Nome) }, Valida(cliente).SelectMany(x => x.MemberNames));
            cliente.Nome = "Ana";
            Assert.Empty(Valida(cliente));

            grupo.Fields[0].IsRequired = false;
            Assert.False(RequiredFieldManager.Instance.IsRequired(90, "Nome"));
            cliente.Nome = null;
            Assert.Empty(Valida(cliente));
        }

        private static List<ValidationResult> Valida(object objeto)
        {
            var resultados = new List<ValidationResult>();
            // Passing true for validateAllProperties is what makes property-level attributes like
            // RequiredField run; with false, only [Required] attributes are checked.
            System.ComponentModel.DataAnnotations.Validator.TryValidateObject(objeto, new ValidationContext(objeto), resultados, true);
            return resultados;
        }
    }
}
