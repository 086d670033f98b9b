using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using BarcodeLib;
using QRCoder;

namespace Syvalor.Libs.Comum.Extensoes
{
    public static class StringExt
    {
        /// <summary>
        /// Converter uma string de underlines para uma string camel case liga
        /// - teste_teste_teste => TesteTesteTeste
        /// </summary>
        /// <param name="key">Chave da string</param>
        /// <returns>Camel Case</returns>
        public static string RemoverUnderlines(this string key)
        {
            var nextIsUpper = true;
            var result = "";
            foreach (var item in key)
            {
                if (nextIsUpper)
                {
                    result += char.ToUpper(item);
                    nextIsUpper = false;
                }
                else if (item == '_')
                {
                    nextIsUpper = true;
                }
                else
                    result += item;
            }
            return result;
        }

        /// <summary>
        /// Converter uma string camel case para uma string de underlines
        /// - TesteTesteTeste => teste_teste_teste
        /// </summary>
        /// <param name="key">Chave da string</param>
        /// <returns>Camel Case</returns>
        public static string AdicionarUnderlines(this string key)
        {
            bool nextIsUpper = true;
            var result = "";
            foreach (var item in key)
            {
                if (nextIsUpper)
                {
                    result += char.ToLower(item);
                    nextIsUpper = false;
                }
                else if (char.IsUpper(item))
                {
                    result += "_" + char.ToLower(item);
                }
                else
                    result += item;
            }
            return result;
        }

        /// <summary>
        /// Obter atributo de descrição de uma propriedade
        /// </summary>
        /// <param name="key">Propriedade</param>
        /// <returns>Descrição da propriedade</returns>
        public static string Descricao(this PropertyInfo key)
        {
            try
            {
                var result = string.Empty;

                var descricao = (DescriptionAttribute)key.GetCustomAttribute(typeof(DescriptionAttribute));
                if (descricao != null)
                    result = descricao.Description;

                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Validar se determinada string é um CPF
        /// </summary>
        /// <param name="value">Vaor da String</param>
        /// <returns></returns>
        public static bool IsCpf(this string value)
        {
            if (value.Length != 11 || value.Distinct().Count() == 1)
                return false;

            var digits = value.Select(x => Convert.ToInt32(x.ToString())).ToArray();

            // The first check digit uses weights 10 down to 2 over the first 9 digits, and the
            // second uses weights 11 down to 2 over the first 10.
            return ValidarDigito(digits, 10, 2) == digits[digits.Length - 2]
              && ValidarDigito(digits, 11, 1) == digits[digits.Length - 1];
        }

        /// <summary>
        /// Validar se determinada string é CNPJ
        /// </summary>
        /// <param name="value">Vaor da String</param>
        /// <returns></returns>
        public static bool IsCnpj(this string value)
        {
            // Expects exactly 14 digits with no mask; a dot, slash or dash makes the conversion
            // throw.
            if (value.Length != 14 || value.Distinct().Count() == 1)
                return false;
            var digits = value.Select(x => Convert.ToInt32(x.ToString())).ToArray();

            // Weights start at 5 or 6 and restart at 9 after reaching 2, giving 5,4,3,2,9,...,2
            // for the first check digit and 6,5,...,2 for the second.
            return ValidarDigito(digits, 5, 2) == digits[digits.Length - 2]
              && ValidarDigito(digits, 6, 1) == digits[digits.Length - 1];
        }

        /// <summary>
        /// Função usada para validar se é CPF ou CNPJ
        /// </summary>
        /// <param name="digits">Dígitos de Verificação</param>
        /// <param name="initialMultiplicator">Multiplicador Inicial</param>
        /// <param name="lenthToRemoveFromEndOfArray">array length - 1 | 2</param>
        /// <returns>Código do resultado</returns>
        public static int ValidarDigito(int[] digits,
            int initialMultiplicator,
            int lenthToRemoveFromEndOfArray)
        {
            var result = 0;
            for (int i = 0; i < digits.Length - lenthToRemoveFromEndOfArray; i++)
            {
                if (initialMultiplicator < 2)
                    initialMultiplicator = 9;
                result += digits[i] * initialMultiplicator--;
            }
            int rest = result % 11;
            return rest >= 2 ? 11 - rest : 0;
        }

        /// <summary>
        /// Transformar uma string em um QRCode
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static Bitmap ToQR(this string value)
        {
            // Error correction level Q, with 100 pixels per module, so images grow quickly with
            // the length of the text.
            using (QRCodeGenerator qrGenerator = new QRCodeGenerator())
            using (QRCodeData qrCodeData = qrGenerator.CreateQrCode(value, QRCodeGenerator.ECCLevel.Q))
            using (QRCode qrCode = new QRCode(qrCodeData))
                return qrCode.GetGraphic(100);
        }

        /// <summary>
        /// CODE128C encodes only pairs of digits, so the value must be numeric with an even length;
        /// the image is 620 by 100 pixels and saved as BMP.
        /// </summary>
        public static byte[] ToBarCodeArray(this string value)
        {
            using (var barcode = new Barcode())
            using (var memory = new System.IO.MemoryStream())
            using (var image = barcode.Encode(TYPE.CODE128C, value, Color.Black, Color.White, 620, 100))
            {
                image.Save(memory, System.Drawing.Imaging.ImageFormat.Bmp);
                return memory.ToArray();
            }
        }

        /// <summary>
        /// Transformar uma string em um QRCode
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] ToQRArray(this string value)
        {
            using (QRCodeGenerator qrGenerator = new QRCodeGenerator())
            using (QRCodeData qrCodeData = qrGenerator.CreateQrCode(value, QRCodeGenerator.ECCLevel.Q))
            using (QRCode qrCode = new QRCode(qrCodeData))
            using (var memory = new System.IO.MemoryStream())
            using (var bitmap = qrCode.GetGraphic(100))
            {
                // PNG keeps the QR modules sharp and makes a smaller file than BMP.
                bitmap.Save(memory, System.Drawing.Imaging.ImageFormat.Png);
                return memory.ToArray();
            }
        }
    }
}
