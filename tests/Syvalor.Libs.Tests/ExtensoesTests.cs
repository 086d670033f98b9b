/*
 * Checks the shared extension methods, one area per test: text conversions, CPF/CNPJ checks, QR
 * and barcode images, file reading and zipping, byte compression, decimal rounding, enum
 * descriptions and conversion, exception logging, list helpers, and string writers that declare
 * their encoding. Several tests read the output back with an independent library (ZXing,
 * Ionic.Zip, XmlWriter), so the result does not rest on the extension's own reverse path. The
 * class also serves as its own sample type through the described Nome property.
 */
using Syvalor.Libs.Comum.Enums;
using Syvalor.Libs.Comum.Extensoes;
using Syvalor.Libs.Comum.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using Xunit;
using ZXing;

namespace Syvalor.Libs.Tests
{
    public class ExtensoesTests
    {
        /// <summary>
        /// Nome carries a Description so that the Descricao test and the PorpertyToString test have
        /// a property to read.
        /// </summary>
        [Description("Nome do cliente")]
        public string Nome { get; set; }

        [Fact]
        public void TextosConvertemUnderlinesDescricoesECpfCnpj()
        {
            Assert.Equal("TesteTesteTeste", "teste_teste_teste".RemoverUnderlines());
            Assert.Equal("teste_teste_teste", "TesteTesteTeste".AdicionarUnderlines());
            Assert.Equal("Nome do cliente", GetType().GetProperty(nameof(Nome)).Descricao());
            // A property without a Description attribute gives an empty string rather than null.
            Assert.Equal(string.Empty, typeof(string).GetProperty(nameof(string.Length)).Descricao());

            // Each valid number is paired with one that differs only in its last digit and one
            // that is a digit short, so both a wrong check digit and a wrong length must return
            // false.
            Assert.True("52998224725".IsCpf());
            Assert.False("52998224724".IsCpf());
            Assert.False("5299822472".IsCpf());
            Assert.True("11222333000181".IsCnpj());
            Assert.False("11222333000182".IsCnpj());
            Assert.False("1122233300018".IsCnpj());
        }

        [Fact]
        public void QrCodesECodigosDeBarrasSaoLidosDeVolta()
        {
            var leitor = new BarcodeReader();
            // ToQR is decoded directly, while ToQRArray returns encoded image bytes that Bitmap
            // must be able to load.
            Assert.Equal("Syvalor QR", leitor.Decode("Syvalor QR".ToQR())?.Text);
            using (var png = new Bitmap(new MemoryStream("Outro QR".ToQRArray())))
                Assert.Equal("Outro QR", leitor.Decode(png)?.Text);

            using (var bmp = new Bitmap(new MemoryStream("78912345678901".ToBarCodeArray())))
            {
                // For this 14-digit input, the image is 620 by 100 pixels and decodes as Code 128
                // with the same text.
                Assert.Equal(new Size(620, 100), bmp.Size);
                var resultado = leitor.Decode(bmp);
                Assert.Equal(BarcodeFormat.CODE_128, resultado.BarcodeFormat);
                Assert.Equal("78912345678901", resultado.Text);
            }
            // Input containing letters is rejected with an ArgumentException or one of its
            // subtypes.
            Assert.ThrowsAny<ArgumentException>(() => "12AB".ToBarCodeArray());
        }

        [Fact]
        public async Task ArquivosSaoLidosECompactados()
        {
            var pasta = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "syvalor-arquivos-" + Guid.NewGuid())).FullName;
            var a = new FileInfo(Path.Combine(pasta, "a.txt"));
            File.WriteAllText(a.FullName, "conteúdo a");
            var sub = Directory.CreateDirectory(Path.Combine(pasta, "sub"));
            var b = new FileInfo(Path.Combine(sub.FullName, "b.xml"));
            File.WriteAllText(b.FullName, "<b/>");

            Assert.Equal("conteúdo a", await a.GetStringAsync());
            // Reading a missing file gives an empty string instead of throwing.
            Assert.Equal(string.Empty, await new FileInfo(Path.Combine(pasta, "nada.txt")).GetStringAsync());

            var destino = Path.Combine(pasta, "um.zip");
            // The destination already exists and holds plain text, and Compactar must replace it,
            // since the read-back finds only a.txt.
            File.WriteAllText(destino, "antigo");
            Assert.Equal(new[] { "a.txt" }, Entradas(a.Compactar(destino)));
            // Entries are stored by file name alone: b.xml from the subfolder appears as "b.xml",
            // not under "sub/".
            Assert.Equal(new[] { "a.txt", "b.xml" }, Entradas(new[] { a, b }.Compactar(Path.Combine(pasta, "dois.zip"))));

            Assert.Equal(new[] { "b.xml" }, new DirectoryInfo(pasta).GetAllFiles("*.xml").Select(x => x.Name));
            // GetAllFiles searches subfolders: the count of 4 is a.txt, b.xml inside sub, and the
            // two zips created above.
            Assert.Equal(4, new DirectoryInfo(pasta).GetAllFiles().Count);
        }

        /// <summary>
        /// Sorts the entry names so the assertions do not depend on the order inside the archive;
        /// ToList runs before the archive is disposed.
        /// </summary>
        private static IEnumerable<string> Entradas(FileInfo zip)
        {
            using (var arquivo = Ionic.Zip.ZipFile.Read(zip.FullName))
                return arquivo.Entries.Select(x => x.FileName).OrderBy(x => x).ToList();
        }

        [Fact]
        public void BytesComprimidosVoltamAoOriginal()
        {
            // Ten thousand repeated characters compress well, so the compressed array must be
            // shorter, and decompressing must return every original byte.
            var bytes = Encoding.UTF8.GetBytes(new string('a', 10000) + "fim");
            var comprimidos = bytes.Compress();
            Assert.True(comprimidos.Length < bytes.Length);
            Assert.Equal(bytes, comprimidos.Decompress());
        }

        [Fact]
        public void ArredondamentoSeAfastaDoZeroOuTrunca()
        {
            // Midpoints round away from zero: 2.345 becomes 2.35 and -2.345 becomes -2.35, unlike
            // Math.Round's default banker's rounding.
            Assert.Equal(2.35m, 2.345m.Arredondar(2));
            Assert.Equal(-2.35m, (-2.345m).Arredondar(2));
            // Asking for 29 decimals, beyond the 28 that decimal supports, yields 0 instead of
            // throwing.
            Assert.Equal(0m, 2.345m.Arredondar(29));
            Assert.Null(((decimal?)null).Arredondar(2));
            Assert.Equal(2.35m, ((decimal?)2.345m).Arredondar(2));
            // ArredondarParaBaixo truncates toward zero: 2.389 gives 2.38 and -2.389 gives -2.38;
            // the 30000000.129 case checks that a large magnitude keeps its exact cents.
            Assert.Equal(2.38m, 2.389m.ArredondarParaBaixo(2));
            Assert.Equal(-2.38m, (-2.389m).ArredondarParaBaixo(2));
            Assert.Equal(30000000.12m, 30000000.129m.ArredondarParaBaixo(2));
        }

        [Fact]
        public void EnumsDaoDescricaoAtributoEConversao()
        {
            Assert.Equal("N/A", EEstado.NA.ObterDescricao());
            Assert.Equal("SP", EEstado.SP.ObterDescricao());
            Assert.Equal("Rodoviário reboque", EMDFeTipoUnidadeTransporte.RodoviarioReboque.ObterDescricao());
            Assert.Equal("A1 em arquivo", ETipoCertificado.A1Arquivo.ObterAtributo<DescriptionAttribute>().Description);
            // ObterAtributo gives null when the member lacks the attribute, while ObterDescricao
            // still returns "SP" for the same member.
            Assert.Null(EEstado.SP.ObterAtributo<DescriptionAttribute>());
            // Conversion goes through the integer value of the member; converting
            // ECfopSaida.Cfop5102 to ECfopEntrada must throw InvalidOperationException.
            Assert.Equal(ECfopSaida.Cfop5101, ECfopEntrada.Cfop5101.ConverterUsandoValorIteiro<ECfopSaida>());
            Assert.Throws<InvalidOperationException>(() => ECfopSaida.Cfop5102.ConverterUsandoValorIteiro<ECfopEntrada>());
        }

        [Fact]
        public void LogGravaUmaLinhaPorExcecao()
        {
            var arquivo = Path.Combine(Diretorios.Raiz().FullName, "Syvalor.err");
            File.Delete(arquivo);
            // The outer exception and its inner exception each write one line, outer first, and
            // the method name appears on the outer line.
            new InvalidOperationException("externa", new ArgumentException("interna")).ToLog(method: "Teste");

            var linhas = File.ReadAllLines(arquivo);
            Assert.Equal(2, linhas.Length);
            Assert.Contains("[Method: Teste][Message: externa]", linhas[0]);
            Assert.Contains("[Message: interna]", linhas[1]);
        }

        [Fact]
        public void ListasSaoDivididasPercorridasEFiltradas()
        {
            var nomes = new List<ExtensoesTests> { new ExtensoesTests { Nome = "A" }, new ExtensoesTests { Nome = "B" } };
            // The joined text starts with the "; " separator, giving "; A; B" rather than "A; B".
            Assert.Equal("; A; B", nomes.PorpertyToString(nameof(Nome)));

            // Split(2) makes two parts, and the first part takes the extra item: five values give
            // 1,2,3 and 4,5.
            var partes = Enumerable.Range(1, 5).Split(2);
            Assert.Equal(new[] { 1, 2, 3 }, partes[0]);
            Assert.Equal(new[] { 4, 5 }, partes[1]);

            var soma = 0;
            Enumerable.Range(1, 4).ForEach(x => soma += x);
            Assert.Equal(10, soma);

            // And adds its predicate to the query, so the even numbers below 5 that are above 2
            // leave only 4.
            Assert.Equal(new[] { 4 }, Enumerable.Range(1, 6).AsQueryable().Where(x => x % 2 == 0).And(x => x < 5).Where(x => x > 2));
        }

        [Fact]
        public void EscritoresDeclaramSuaCodificacao()
        {
            // Each writer makes XmlWriter write its own encoding into the XML declaration.
            Assert.Contains("encoding=\"utf-8\"", Escrever(new Utf8StringWriter()));
            Assert.Contains("encoding=\"utf-16\"", Escrever(new UnicodeStringWriter()));
        }

        private static string Escrever(StringWriter escritor)
        {
            // Disposing the XmlWriter flushes it, so the text is read only after the using block
            // ends.
            using (var xml = XmlWriter.Create(escritor))
                xml.WriteElementString("a", "ç");
            return escritor.ToString();
        }
    }
}
