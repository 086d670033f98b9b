using System;
using System.ComponentModel;
using System.Linq;

namespace Syvalor.Libs.Comum.Extensoes
{
    /// <summary>
    /// Classe para adicionar métodos as variaveis enum
    /// </summary>
    public static class EnumExt
    {
        /// <summary>
        /// Obter descrição de uma variável enum
        /// </summary>
        /// <param name="value">Valor</param>
        /// <returns></returns>
        public static string ObterDescricao(this Enum value)
        {
            // Falls back to the member name when the value has no DescriptionAttribute.
            var attribute = value.ObterAtributo<DescriptionAttribute>();
            return attribute == null ? value?.ToString() : attribute.Description;
        }

        /// <summary>
        /// Obter atributo de uma determinada variável enum
        /// </summary>
        /// <typeparam name="T">Tipo do atributo</typeparam>
        /// <param name="value">Variável</param>
        /// <returns></returns>
        public static T ObterAtributo<T>(this Enum value) where T : Attribute
        {
            var type = value.GetType();
            if (type == null) return default(T);

            // Combined flag values have no single member, so GetMember finds nothing and the
            // default is returned.
            var memInfo = type.GetMember(value.ToString());
            if (memInfo == null || memInfo.Length == 0)
                return default(T);

            var attributes = memInfo.FirstOrDefault()?.GetCustomAttributes(typeof(T), false);
            return (attributes == null || attributes.Length == 0) ? default(T) : (T)attributes.FirstOrDefault();
        }


        /// <summary>
        /// Converter enum para outro enum usando valores iteiros das enumerações
        /// </summary>
        /// <typeparam name="R">Enum alvo</typeparam>
        /// <param name="baseEnum">Enum base</param>
        /// <returns>Enum alvo</returns>
        public static R ConverterUsandoValorIteiro<R>(this Enum baseEnum) where R : Enum
        {
            int baseEnumValue = (int)Enum.Parse(baseEnum.GetType(), baseEnum.ToString());
            // Fields whose names end in "__" are skipped, which excludes the value__ backing field
            // of the enum.
            if (typeof(R).GetFields().Where(x => !x.Name.EndsWith("__")).Select(x => Enum.Parse(typeof(R), x.Name)).FirstOrDefault(x => (int)x == baseEnumValue) is R result)
                return result;
            else
                throw new InvalidOperationException("Invalid enum");
        }
    }
}
