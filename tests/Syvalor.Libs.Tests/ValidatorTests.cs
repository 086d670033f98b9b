/*
 * Tests the fluent validator with one order type that exercises every kind of rule: string length
 * and emptiness, CPF/CNPJ, numeric ranges, null checks, nested validators, count limits,
 * conditional rules and collection rules. Validate returns only the messages of broken rules, so
 * the tests compare exact sequences and thereby fix the order. Property rules are reported in
 * declaration order, chained rules on one property left to right, and IsTrue messages after all
 * property messages.
 */
using Syvalor.Libs.Validator.Abstracts;
using Syvalor.Libs.Validator.Classes;
using Syvalor.Libs.Validator.Extensions;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Syvalor.Libs.Tests
{
    public class Endereco
    {
        public string Rua { get; set; }
    }

    public class Pedido
    {
        public string Codigo { get; set; }
        public string Observacao { get; set; }
        public string Cpf { get; set; }
        public string Cnpj { get; set; }
        public int Quantidade { get; set; }
        public decimal Desconto { get; set; }
        public Endereco Entrega { get; set; } = new Endereco { Rua = "Rua A" };
        public Endereco Cobranca { get; set; } = new Endereco();
        public List<string> Tags { get; set; } = new List<string> { "a" };
        public List<Endereco> Enderecos { get; set; } = new List<Endereco>();
        public bool Urgente { get; set; }
    }

    public class EnderecoValidator : AbstractValidator<Endereco>
    {
        public EnderecoValidator()
        {
            Property(x => x.Rua).IsNotNullOrEmpty("Rua obrigatória");
        }
    }

    public class PedidoValidator : AbstractValidator<Pedido>
    {
        public PedidoValidator()
        {
            // Although this whole-object check is declared first, its message is reported after
            // every property message.
            IsTrue(x => x.Quantidade != 7, "Sete não");
            // The rules run as max length, then min length, then not-empty; a single space breaks
            // both min length and not-empty, and both messages appear.
            Property(x => x.Codigo).HasMaxLength(4, "Código longo").HasMinLength(2, "Código curto").IsNotEmpty("Código vazio");
            Property(x => x.Observacao).IsNotNullOrEmpty("Observação obrigatória");
            Property(x => x.Cpf).IsCpf("CPF inválido");
            Property(x => x.Cnpj).IsCnpj("CNPJ inválido");
            Property(x => x.Quantidade).IsGreaterThan(0, "Quantidade maior que zero").IsLowerThan(100, "Quantidade menor que cem")
                .IsNotEqualTo(50, "Cinquenta não");
            // These bounds are inclusive: the valid order uses a discount of exactly 10.
            Property(x => x.Desconto).IsGreaterOrEqualThan(0m, "Desconto negativo").IsLowerOrEqualThan(10m, "Desconto acima de dez");
            Property(x => x.Cobranca).IsNotNull("Cobrança obrigatória");
            Property(x => x.Entrega).AddValidator<EnderecoValidator>();
            Property(x => x.Tags).HasMinCount(1, "Sem tags").HasMaxCount(2, "Tags demais");
            // When applies only to this last rule on Observacao: with Urgente true, an all-spaces
            // note passes, since the earlier IsNotNullOrEmpty rule does not reject spaces.
            Property(x => x.Observacao).IsNotEmpty("Só espaços").When(x => !x.Urgente);
            // Each item in Enderecos is checked first by the inline rule and then by the nested
            // validator; a null item produces no message from either.
            var enderecos = Collection(x => x.Enderecos)
                .AddRule(new PropertyRule<Endereco>(x => x?.Rua == "X" ? "Rua X proibida" : null))
                .AddValidator<EnderecoValidator>();
            // The collection rules run only when Quantidade is positive; with -1, the test expects
            // no message from the collection items.
            enderecos.WithCondition(x => x.Quantidade > 0);
        }
    }

    public class ValidatorTests
    {
        /// <summary>
        /// This order passes every rule, and each test starts from it and breaks a few fields.
        /// </summary>
        private static Pedido Valido() => new Pedido
        {
            Codigo = "AB1",
            Observacao = "ok",
            Cpf = "52998224725",
            Cnpj = "11222333000181",
            Quantidade = 1,
            Desconto = 10m,
        };

        [Fact]
        public void PedidoValidoNaoTemMensagens()
        {
            Assert.Empty(new PedidoValidator().Validate(Valido()));
        }

        [Fact]
        public void CadaRegraQuebradaDaSuaMensagemNaOrdemDeclaradaEIsTrueNoFim()
        {
            var pedido = new Pedido
            {
                Codigo = "ABCDE",
                Observacao = "   ",
                Cpf = "52998224724",
                Cnpj = "1122233300018",
                Quantidade = 7,
                Desconto = -1m,
                Cobranca = null,
                Tags = new List<string> { "a", "b", "c" },
            };
            // Quantidade 7 breaks no property rule, only the IsTrue check, so "Sete não" comes
            // last.
            Assert.Equal(new[] { "Código longo", "CPF inválido", "CNPJ inválido", "Desconto negativo", "Cobrança obrigatória", "Tags demais", "Só espaços", "Sete não" },
                new PedidoValidator().Validate(pedido));

            pedido = Valido();
            pedido.Codigo = " ";
            pedido.Observacao = null;
            // A null Cpf still gives "CPF inválido", so IsCpf rejects null instead of skipping it.
            pedido.Cpf = null;
            pedido.Quantidade = 0;
            pedido.Desconto = 11m;
            pedido.Tags.Clear();
            Assert.Equal(new[] { "Código curto", "Código vazio", "Observação obrigatória", "CPF inválido", "Quantidade maior que zero", "Desconto acima de dez", "Sem tags" },
                new PedidoValidator().Validate(pedido));

            pedido = Valido();
            pedido.Quantidade = 100;
            // The upper bound is exclusive: 100 fails IsLowerThan, while 50 fails only the
            // not-equal rule.
            Assert.Equal(new[] { "Quantidade menor que cem" }, new PedidoValidator().Validate(pedido));
            pedido.Quantidade = 50;
            Assert.Equal(new[] { "Cinquenta não" }, new PedidoValidator().Validate(pedido));
        }

        [Fact]
        public void WhenPulaAPropriedade()
        {
            var pedido = Valido();
            pedido.Observacao = " ";
            Assert.Equal(new[] { "Só espaços" }, new PedidoValidator().Validate(pedido));
            pedido.Urgente = true;
            Assert.Empty(new PedidoValidator().Validate(pedido));
        }

        [Fact]
        public void ValidadoresAninhadosEColecoesValidamCadaItem()
        {
            var pedido = Valido();
            pedido.Entrega.Rua = "";
            pedido.Enderecos = new List<Endereco> { new Endereco { Rua = "X" }, new Endereco { Rua = "Boa" }, new Endereco(), null };
            // The nested Entrega message comes before the collection messages, following
            // declaration order; the "Boa" item and the null item add nothing.
            Assert.Equal(new[] { "Rua obrigatória", "Rua X proibida", "Rua obrigatória" }, new PedidoValidator().Validate(pedido));

            pedido.Quantidade = -1;
            Assert.Equal(new[] { "Quantidade maior que zero", "Rua obrigatória" }, new PedidoValidator().Validate(pedido));
        }
    }
}
