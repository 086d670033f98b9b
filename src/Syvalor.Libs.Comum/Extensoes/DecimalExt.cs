using System;
using System.Globalization;

namespace Syvalor.Libs.Comum.Extensoes
{
    public static class DecimalExt
    {
        /// <summary>
        /// Arredondar valor de maneira padrão financeira
        /// </summary>
        /// <param name="valor"></param>
        /// <param name="casasDecimais"></param>
        /// <returns></returns>
        public static decimal Arredondar(this decimal valor, int casasDecimais)
        {
            decimal result;

            try
            {
                result = decimal.Round(valor, casasDecimais, MidpointRounding.AwayFromZero);
            }
            catch (Exception)
            {
                // Round throws when casasDecimais is outside 0 to 28; the result then falls back
                // to 0.
                result = 0;
            }

            // Formats and parses with the current culture, which keeps the number of decimal
            // places fixed, so 2.5 at 2 places is returned as 2.50.
            return decimal.Parse(result.ToString("F" + casasDecimais, CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Arredondar valor
        /// </summary>
        /// <param name="valor"></param>
        /// <param name="casasDecimais"></param>
        /// <returns></returns>
        public static decimal? Arredondar(this decimal? valor, int casasDecimais)
        {
            if (valor == null)
                return null;

            // AwayFromZero: arredonda corretamente
            return Arredondar(valor.Value, casasDecimais);
        }

        /// <summary>
        /// Arredondar Para Baixo
        /// </summary>
        /// <param name="valor"></param>
        /// <param name="casasDecimais"></param>
        /// <returns></returns>
        public static decimal ArredondarParaBaixo(this decimal valor, int casasDecimais)
        {
            // Truncates toward zero, so 2.389 at 2 places gives 238 / 100 = 2.38, and -2.389 gives
            // -2.38.
            decimal powValues = (decimal)Math.Pow(10, casasDecimais);
            decimal result = Math.Truncate(powValues * valor);

            return powValues > 0 ? result / powValues : 0;
        }
    }
}
