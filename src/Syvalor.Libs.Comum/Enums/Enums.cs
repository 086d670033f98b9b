/*
 * Declares the enumerations the library shares for fiscal codes, states, transport-manifest
 * fields, document versions and other fixed choices; the file has no methods or state. Many
 * members carry a System.ComponentModel Description with their display text, and the numeric value
 * is set separately, so the text form and the integer form can differ: Cst10 is 10 but is
 * described as 010. Members without a Description have only their identifier as text. Several
 * enums leave 0 undefined or give it to an ordinary member, and this matters because an unset
 * field of an enum type holds 0.
 */
using System.ComponentModel;

namespace Syvalor.Libs.Comum.Enums
{
    /// <summary>
    /// Each value equals the code written in its Description, so a cast to int gives the same
    /// number as the text. Cfop0000 is written 0000 but is plain 0, which makes it the default of
    /// an unset field, while its text keeps four digits.
    /// </summary>
    public enum ECfopEntrada
    {
        [Description("0000")]
        Cfop0000 = 0000,

        [Description("1101")]
        Cfop1101 = 1101,

        [Description("1102")]
        Cfop1102 = 1102,

        [Description("1103")]
        Cfop1103 = 1103,

        [Description("1105")]
        Cfop1105 = 1105,

        [Description("1109")]
        Cfop1109 = 1109,

        [Description("1110")]
        Cfop1110 = 1110,

        [Description("1121")]
        Cfop1121 = 1121,

        [Description("1202")]
        Cfop1202 = 1202,

        [Description("1253")]
        Cfop1253 = 1253,

        [Description("1303")]
        Cfop1303 = 1303,
        
        [Description("1400")]
        Cfop1400 = 1400,

        [Description("1401")]
        Cfop1401 = 1401,

        [Description("1402")]
        Cfop1402 = 1402,

        [Description("1403")]
        Cfop1403 = 1403,

        [Description("1405")]
        Cfop1405 = 1405,

        [Description("1410")]
        Cfop1410 = 1410,

        [Description("1411")]
        Cfop1411 = 1411,

        [Description("1451")]
        Cfop1451 = 1451,

        [Description("1502")]
        Cfop1502 = 1502,

        [Description("1503")]
        Cfop1503 = 1503,

        [Description("1551")]
        Cfop1551 = 1551,

        [Description("1556")]
        Cfop1556 = 1556,

        [Description("1656")]
        Cfop1656 = 1656,

        [Description("1908")]
        Cfop1908 = 1908,

        [Description("1910")]
        Cfop1910 = 1910,

        [Description("1916")]
        Cfop1916 = 1916,

        [Description("1920")]
        Cfop1920 = 1920,

        [Description("1933")]
        Cfop1933 = 1933,

        [Description("1949")]
        Cfop1949 = 1949,

        [Description("2101")]
        Cfop2101 = 2101,

        [Description("2102")]
        Cfop2102 = 2102,
        
        [Description("2105")]
        Cfop2105 = 2105,

        [Description("2202")]
        Cfop2202 = 2202,

        [Description("2401")]
        Cfop2401 = 2401,

        [Description("2403")]
        Cfop2403 = 2403,

        [Description("2411")]
        Cfop2411 = 2411,

        [Description("2543")]
        Cfop2543 = 2543,

        [Description("2551")]
        Cfop2551 = 2551,

        [Description("2556")]
        Cfop2556 = 2556,

        [Description("2910")]
        Cfop2910 = 2910,

        [Description("2912")]
        Cfop2912 = 2912,

        [Description("2916")]
        Cfop2916 = 2916,

        [Description("2933")]
        Cfop2933 = 2933,

        [Description("2949")]
        Cfop2949 = 2949,

        [Description("5101")]
        Cfop5101 = 5101,

        [Description("5202")]
        Cfop5202 = 5202,

        [Description("5403")]
        Cfop5403 = 5403,

        [Description("5411")]
        Cfop5411 = 5411,

        [Description("5720")]
        Cfop5720 = 5720,

        [Description("5915")]
        Cfop5915 = 5915,

        [Description("5929")]
        Cfop5929 = 5929,

        [Description("5949")]
        Cfop5949 = 5949,

        [Description("6102")]
        Cfop6102 = 6102,

        [Description("6202")]
        Cfop6202 = 6202,

        [Description("6411")]
        Cfop6411 = 6411,

        [Description("6903")]
        Cfop6903 = 6903,

        [Description("6915")]
        Cfop6915 = 6915,

        [Description("6929")]
        Cfop6929 = 6929,

        [Description("6949")]
        Cfop6949 = 6949,

        [Description("8070")]
        Cfop8070 = 8070,
    }
    /// <summary>
    /// Cfop5101, Cfop5403 and Cfop6102 also appear in ECfopEntrada with the same values, so
    /// converting through int keeps the code across the two types. No member is 0, so an unset
    /// field of this type holds an undefined value.
    /// </summary>
    public enum ECfopSaida
    {
        [Description("5101")]
        Cfop5101 = 5101,

        [Description("5102")]
        Cfop5102 = 5102,

        [Description("5104")]
        Cfop5104 = 5104,

        [Description("5403")]
        Cfop5403 = 5403,

        [Description("5405")]
        Cfop5405 = 5405,

        [Description("5910")]
        Cfop5910 = 5910,

        [Description("6102")]
        Cfop6102 = 6102,

        [Description("6403")]
        Cfop6403 = 6403,

        [Description("6910")]
        Cfop6910 = 6910
    }
    /// <summary>
    /// Values are plain decimal numbers while the Descriptions are zero-padded to three digits.
    /// Cst41 casts to 41 but is described as 041, so code that needs the three-digit text must read
    /// the Description or pad the number itself.
    /// </summary>
    public enum ECstIcms
    {
        [Description("000")]
        Cst00 = 0,

        [Description("010")]
        Cst10 = 10,

        [Description("020")]
        Cst20 = 20,

        [Description("030")]
        Cst30 = 30,

        [Description("040")]
        Cst40 = 40,

        [Description("041")]
        Cst41 = 41,

        [Description("050")]
        Cst50 = 50,

        [Description("051")]
        Cst51 = 51,

        [Description("053")]
        Cst53 = 53,

        [Description("060")]
        Cst60 = 60,

        [Description("070")]
        Cst70 = 70,

        [Description("090")]
        Cst90 = 90,
    }
    /// <summary>
    /// Zero is FORNECEDOR, so an unset field of this type reads as FORNECEDOR rather than GERAL.
    /// </summary>
    public enum EEmpresaTipo
    {
        FORNECEDOR = 0,
        FABRICANTE = 1,
        GERAL = 2
    }
    /// <summary>
    /// Values are fixed numeric codes, not positions: members are declared alphabetically, yet AC
    /// is 12 and AL is 27, so storing or casting the number keeps the code. NA is 0 and is the only
    /// member with a Description; the rest render by name.
    /// </summary>
    public enum EEstado
    {
        [Description("N/A")]
        NA = 0,
        AC = 12,
        AL = 27,
        AM = 13,
        AN = 91,
        AP = 16,
        BA = 29,
        CE = 23,
        DF = 53,
        ES = 32,
        EX = 99,
        GO = 52,
        MA = 21,
        MG = 31,
        MS = 50,
        MT = 51,
        PA = 15,
        PB = 25,
        PE = 26,
        PI = 22,
        PR = 41,
        RJ = 33,
        RN = 24,
        RO = 11,
        RR = 14,
        RS = 43,
        SC = 42,
        SE = 28,
        SP = 35,
        TO = 17
    };
    public enum EMDFeResponsavelSeguro
    {
        [Description("N/A")]
        NA = 0,

        [Description("Emitente")]
        EmitenteDoMDFe = 1,

        [Description("Contratante")]
        ResponsavelPelaContratacao = 2
    }
    /// <summary>
    /// Numbered in declaration order from 0, so a record left unset starts as EM_PROCESSAMENTO.
    /// </summary>
    public enum EMDFeSituacao
    {
        [Description("Em processamento")]
        EM_PROCESSAMENTO = 0,

        [Description("Autorizada")]
        AUTORIZADA = 1,

        [Description("Encerrada")]
        ENCERRADA = 2,

        [Description("Cancelada")]
        CANCELADA = 3
    }
    /// <summary>
    /// Numbering starts at 1, so the default 0 of an unset field names no member, and
    /// Enum.IsDefined returns false for it.
    /// </summary>
    public enum EMDFeTipoCargaVazia
    {
        Container = 1,
        Carreta = 2
    }
    /// <summary>
    /// Only NaoAplicavel, FechadaBau and PortaContainer carry a Description; Aberta, Granelera and
    /// Sider have only their names as text.
    /// </summary>
    public enum EMDFeTipoCarroceria
    {
        [Description("Não aplicavel")]
        NaoAplicavel = 0,
        Aberta = 1,
        [Description("Fechada bau")]
        FechadaBau = 2,
        Granelera = 3,
        [Description("Porta container")]
        PortaContainer = 4,
        Sider = 5,
    }
    public enum EMDFeTipoEmitente
    {
        [Description("N/A")]
        NA = 0,
        [Description("Prestador de serviços de transporte")]
        PrestadorServicoDeTransporte = 1,
        [Description("Trasportador de carga própria")]
        TransportadorCargaPropria = 2
    }
    /// <summary>
    /// Zero is AUTORIZACAO, so an event left unset reads as an authorization.
    /// </summary>
    public enum EMDFeTipoEvento
    {
        [Description("Autorização")]
        AUTORIZACAO = 0,

        [Description("Inclusão de condutor")]
        INCLUSAO_CONDUTOR = 1,

        [Description("Encerramento")]
        ENCERRAMENTO = 2,

        [Description("Cancelamento")]
        CANCELAMENTO = 3
    }
    public enum EMDFeTipoModal
    {
        [Description("N/A")]
        NA = 0,
        [Description("Rodoviário")]
        Rodoviario = 1,
        [Description("Aéreo")]
        Aereo = 2,
        [Description("Aquaviário")]
        Aquaviario = 3,
        [Description("Ferroviário")]
        Ferroviario = 4
    }
    public enum EMDFeTipoMunicipio
    {
        Carregamento = 0,
        Descarregamento = 1
    }
    public enum EMDFeTipoNavegacao
    {
        Interior = 0,
        Cabotagem = 1
    }
    /// <summary>
    /// NA is 99 rather than 0, so the default 0 of an unset field is TacAgregado, not NA. Code that
    /// means not applicable must assign NA explicitly. Outros has no Description.
    /// </summary>
    public enum EMDFeTipoProprietario
    {
        [Description("N/A")]
        NA = 99,
        [Description("Agregado")]
        TacAgregado = 0,
        [Description("Independente")]
        TacIndependente = 1,
        Outros = 2
    }
    public enum EMDFeTipoRodado
    {
        [Description("N/A")]
        NA = 0,
        Truck = 1,
        Toco = 2,
        [Description("Cavalo mecânico")]
        CavaloMecanico = 3,
        [Description("Van")]
        VAN = 4,
        [Description("Utilitário")]
        Utilitario = 5,
        Outros = 6
    }
    /// <summary>
    /// Descarregamento is 0 here, while EMDFeTipoMunicipio gives 0 to Carregamento. Casting the
    /// number from one of these enums to the other therefore swaps the meaning.
    /// </summary>
    public enum EMDFeTipoTerminal
    {
        [Description("Descarregamento")]
        Descarregamento = 0,
        [Description("Carregamento")]
        Carregamento = 1
    }
    /// <summary>
    /// Like EMDFeTipoCargaVazia, this starts at 1, so 0 is not a member.
    /// </summary>
    public enum EMDFeTipoUndTranspVazia
    {
        [Description("Tração")]
        RodoviarioTracaoCaminhao = 1,
        [Description("Reboque")]
        RodoviarioReboqueCarrega = 2
    }
    public enum EMDFeTipoUnidadeCarga
    {
        [Description("N/A")]
        NA = 0,
        Container = 1,
        ULD = 2,
        Pallet = 3,
        Outros = 4
    }
    public enum EMDFeTipoUnidadeTransporte
    {
        [Description("N/A")]
        NA = 0,
        [Description("Rodoviário tração")]
        RodoviarioTracao = 1,
        [Description("Rodoviário reboque")]
        RodoviarioReboque = 2,
        Navio = 3,
        Balsa = 4,
        Aeronave = 5,
        [Description("Vagão")]
        Vagao = 6,
        Outros = 7
    }
    public enum EMDFeUnidade
    {
        [Description("N/A")]
        NA = 0,
        [Description("Kilograma (KG)")]
        KG = 1,
        [Description("Tonelada (TON)")]
        TON = 2
    }
    /// <summary>
    /// Values match calendar month numbers, so a month number from 1 to 12 casts straight to a
    /// member; for example, 8 becomes Agosto. Values of 0 or above 12 name no member. Only Marco
    /// has a Description, which spells the name with its accent.
    /// </summary>
    public enum EMes
    {
        Janeiro = 1,
        Fevereiro = 2,
        [Description("Março")]
        Marco = 3,
        Abril = 4,
        Maio = 5,
        Junho = 6,
        Julho = 7,
        Agosto = 8,
        Setembro = 9,
        Outubro = 10,
        Novembro = 11,
        Dezembro = 12
    }
    /// <summary>
    /// Values are numeric model codes with gaps, not positions. NFe casts to 55, and its
    /// Description gives the label NF-e.
    /// </summary>
    public enum EModeloDocumento
    {
        [Description("N/A")]
        NA = 0,
        [Description("NF-e")]
        NFe = 55,
        [Description("CT-e")]
        CTe = 57,
        [Description("MDF-e")]
        MDFe = 58,
        [Description("NFC-e")]
        NFCe = 65,
        [Description("CT-e OS")]
        CTeOS = 67
    }
    public enum ENFeImportacaoTipo
    {
        SEFAZ = 0,
        PASTA = 1
    }
    public enum EStatusIntegracao
    {
        Aguardando = 0,
        Finalizado = 1,
        Cancelado = 2
    }
    /// <summary>
    /// Starts at 1, so the default 0 of an unset field is neither Producao nor Homologacao.
    /// </summary>
    public enum ETipoAmbiente
    {
        [Description("Produção")]
        Producao = 1,
        [Description("Homologação")]
        Homologacao = 2
    }
    /// <summary>
    /// Numbered contiguously from 0 to 8 in declaration order, with XML_EMITIDO as the default.
    /// </summary>
    public enum ETipoArquivoFiscal
    {
        [Description("XML Emitido")]
        XML_EMITIDO = 0,
        [Description("XML Entrada")]
        XML_ENTRADA = 1,
        [Description("Sintegra")]
        SINTEGRA = 2,
        [Description("Paf Ecf")]
        PAF_ECF = 3,
        [Description("Sped Fiscal")]
        SPED_FISCAL = 4,
        [Description("Sped Contribuições")]
        SPED_CONTRIB = 5,
        [Description("Relatório Redução Z")]
        RELATORIO_RED_Z = 6,
        [Description("Relatório Nfce")]
        RELATORIO_NFCE = 7,
        [Description("Relatório Entrada Doc.")]
        RELATORIO_ENTRADA_DOC = 8,
    }
    /// <summary>
    /// Two members stand for A1 certificates: A1Repositorio is described simply as A1, and
    /// A1Arquivo as A1 em arquivo. A1Repositorio is the default 0.
    /// </summary>
    public enum ETipoCertificado
    {
        [Description("A1")]
        A1Repositorio = 0,
        [Description("A1 em arquivo")]
        A1Arquivo = 1,
        [Description("A3")]
        A3 = 2
    }
    /// <summary>
    /// Values are six-digit numbers kept apart from the Description text; casting
    /// ConfirmacaoDaOperacao gives 210200. No member is 0, so an unset field holds an undefined
    /// value.
    /// </summary>
    public enum ETipoManifesto
    {
        [Description("Confirmação da operação")]
        ConfirmacaoDaOperacao = 210200,

        [Description("Ciência da emissão")]
        CienciaDaEmissao = 210210,

        [Description("Desconhecimento da operação")]
        DesconhecimentoDaOperacao = 210220,

        [Description("Operação não realizada")]
        OperacaoNaoRealizada = 210240
    }
    public enum ETipoPessoa
    {
        Fisica = 0,
        Juridica = 1
    }
    /// <summary>
    /// Values do not follow version order: Ve300 is 1 and Ve200 is 2, so comparing the numbers
    /// ranks 3.00 below 2.00. Tell versions apart by member or Description instead.
    /// </summary>
    public enum EVersaoCTe
    {
        [Description("N/A")]
        Ve000 = 0,
        [Description("2.00")]
        Ve200 = 2,
        [Description("3.00")]
        Ve300 = 1
    }
    /// <summary>
    /// Values are the version times 100, so Ve300 is 300 for 3.00, unlike the numbering in
    /// EVersaoCTe.
    /// </summary>
    public enum EVersaoMDFe
    {
        [Description("N/A")]
        Ve000 = 0,
        [Description("1.00")]
        Ve100 = 100,
        [Description("3.00")]
        Ve300 = 300
    }
    /// <summary>
    /// Each value is the version times 100 with the point dropped, so 3.10 becomes 310 and numeric
    /// comparison follows version order.
    /// </summary>
    public enum EVersaoNFe
    {
        [Description("N/A")]
        Ve000 = 0, // Versão não informada
        [Description("1.00")]
        Ve100 = 100, // Versão 1.00
        [Description("2.00")]
        Ve200 = 200, // Versão 2.00
        [Description("3.10")]
        Ve310 = 310, // Versão 3.10
        [Description("4.00")]
        Ve400 = 400
    }
    /// <summary>
    /// Starts at 1, so 0 is not a member. Consult has no Description and renders by name.
    /// </summary>
    public enum EIntegracao
    {
        [Description("Cote Fácil")]
        CoteFacil = 1,
        Consult = 2
    }
}
