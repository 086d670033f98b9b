/*
 * Exercises the configuration manager against its two files on disk: a general file holding
 * settings per branch, and a local file holding settings for the machine. The constructor deletes
 * both files, and xUnit builds a new instance for each test, so every test starts from the
 * defaults. Tests save through one manager, read back through the same one or a new one, and then
 * inspect the raw file text to require that saved values never appear in clear. The last test
 * covers change notifications, cascading resets, and the connection string built from the
 * connection fields.
 */
using Newtonsoft.Json;
using Syvalor.Libs.Comum.Configuracoes;
using Syvalor.Libs.Comum.Enums;
using Syvalor.Libs.Comum.Extensoes;
using Syvalor.Libs.Comum.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Xunit;

namespace Syvalor.Libs.Tests
{
    public class ConfiguracoesTests
    {
        /// <summary>
        /// The general file sits in the parent of Diretorios.Raiz(), while the local file sits
        /// under Diretorios.SyvalorLocal(); both paths are computed once for the whole test class.
        /// </summary>
        private static readonly string ArquivoGeral = Path.Combine(Diretorios.Raiz().Parent.FullName, "ConfiguracoesGerais.json");
        private static readonly string ArquivoLocal = Path.Combine(Diretorios.SyvalorLocal().FullName, "ConfiguracaoGerencial.json");

        public ConfiguracoesTests()
        {
            // File.Delete does not throw when the file is absent, so this is harmless on a first
            // run.
            File.Delete(ArquivoGeral);
            File.Delete(ArquivoLocal);
        }

        [Fact]
        public void ComNenhumArquivoAsLeiturasDaoOsPadroes()
        {
            var gerenciador = new GerenciadorDeConfiguracoes();

            // With no file present, asking for branch 3 still yields an object whose Filial is 3,
            // and the local default branch is 1.
            Assert.Equal(3, gerenciador.RecuperarConfiguracaoGeral(3).Filial);
            Assert.Equal(1, gerenciador.RecuperarConfiguracaoLocal().FilialPadrao);
        }

        [Fact]
        public void ConfiguracaoGeralEhSalvaERecuperadaPorFilialEmArquivoCriptografado()
        {
            var gerenciador = new GerenciadorDeConfiguracoes();
            var primeira = new ConfiguracaoGeral { Filial = 1, HabilitarFiscal = true, CaminhoXmlsSaida = "saida1" };
            primeira.ConfiguracaoImportacao.Conta = "1.1.01";
            // Saving branch 1 twice, with branch 2 saved in between, must replace the branch-1
            // entry rather than add a second one; the read below expects the later value
            // "saida1b".
            gerenciador.Salvar(primeira);
            gerenciador.Salvar(new ConfiguracaoGeral { Filial = 2, CaminhoXmlsSaida = "saida2" });
            primeira.CaminhoXmlsSaida = "saida1b";
            gerenciador.Salvar(primeira);

            // A fresh manager is used here, so the values must come from the file rather than from
            // anything held in memory by the first manager.
            var recuperada = new GerenciadorDeConfiguracoes().RecuperarConfiguracaoGeral(1);
            Assert.True(recuperada.HabilitarFiscal);
            Assert.Equal("saida1b", recuperada.CaminhoXmlsSaida);
            Assert.Equal("1.1.01", recuperada.ConfiguracaoImportacao.Conta);
            Assert.Equal("saida2", gerenciador.RecuperarConfiguracaoGeral(2).CaminhoXmlsSaida);
            Assert.False(gerenciador.RecuperarConfiguracaoGeral(2).HabilitarFiscal);
            // Branch 7 was never saved, so the lookup yields a default object with a null path
            // instead of failing.
            Assert.Null(gerenciador.RecuperarConfiguracaoGeral(7).CaminhoXmlsSaida);

            var texto = File.ReadAllText(ArquivoGeral);
            // The raw text must contain none of the saved paths and must not parse as a JSON list,
            // so the file is stored in a transformed form rather than as plain JSON.
            Assert.DoesNotContain("saida", texto);
            Assert.ThrowsAny<JsonException>(() => JsonConvert.DeserializeObject<List<ConfiguracaoGeral>>(texto));
        }

        [Fact]
        public void ConfiguracaoLocalEhSalvaERecuperada()
        {
            var gerenciador = new GerenciadorDeConfiguracoes();
            var local = gerenciador.RecuperarConfiguracaoLocal();
            local.FilialPadrao = 4;
            local.Conexao.Servidor = "db.local";
            local.Conexao.Porta = 3307;
            // Setting Validade a year ahead keeps the certificate from counting as expired when
            // Vencido is read from the clone below.
            local.ConfiguracoesSefaz.Add(new ConfiguracaoSefaz { Uf = EEstado.SP, CertificadoTipo = ETipoCertificado.A1Arquivo, CertificadoArquivo = "cert.pfx", VersaoCTe = EVersaoCTe.Ve200, Validade = DateTime.Now.AddYears(1) });
            gerenciador.Salvar(local);

            var recuperada = gerenciador.RecuperarConfiguracaoLocal();
            Assert.Equal(4, recuperada.FilialPadrao);
            Assert.Equal("db.local", recuperada.Conexao.Servidor);
            Assert.Equal(3307, recuperada.Conexao.Porta);
            var sefaz = Assert.Single(recuperada.ConfiguracoesSefaz);
            Assert.Equal(EEstado.SP, sefaz.Uf);
            // The Id read back equals the one on the object before saving, so Id is persisted
            // rather than generated again on load.
            Assert.Equal(local.ConfiguracoesSefaz[0].Id, sefaz.Id);
            Assert.NotEqual(EVersaoCTe.Ve000, sefaz.VersaoCTe);
            Assert.Equal("2.00", sefaz.VersaoCTe.ObterDescricao());
            Assert.False(((ConfiguracaoSefaz)sefaz.Clone()).Vencido);
            Assert.DoesNotContain("db.local", File.ReadAllText(ArquivoLocal));
        }

        [Fact]
        public void ConfiguracoesNotificamSuasMudancas()
        {
            var sefaz = new ConfiguracaoSefaz { CertificadoSerial = "ABC" };
            var nomes = new List<string>();
            sefaz.PropertyChanged += (s, e) => nomes.Add(e.PropertyName);
            // Setting CertificadoTipo clears CertificadoSerial and raises a change for both
            // properties, so changing the certificate type discards the old serial.
            sefaz.CertificadoTipo = ETipoCertificado.A1Arquivo;
            Assert.Null(sefaz.CertificadoSerial);
            Assert.Contains(nameof(ConfiguracaoSefaz.CertificadoSerial), nomes);
            Assert.Contains(nameof(ConfiguracaoSefaz.CertificadoTipo), nomes);

            var importacao = new ConfiguracaoImportacaoXml { AlterarCustoNaEntrada = true, IncluirImpostosNoCusto = true };
            // Turning AlterarCustoNaEntrada off also turns IncluirImpostosNoCusto off, even though
            // that second property was set to true.
            importacao.AlterarCustoNaEntrada = false;
            Assert.False(importacao.IncluirImpostosNoCusto);

            var local = new ConfiguracaoLocal();
            var nome = string.Empty;
            local.PropertyChanged += (s, e) => nome = e.PropertyName;
            local.ConfiguracaoFarmaciasApp = new ConfiguracaoFarmaciasApp();
            Assert.Equal(nameof(ConfiguracaoLocal.ConfiguracaoFarmaciasApp), nome);
            local.HabilitarFarmaciasApp = true;
            Assert.Equal(nameof(ConfiguracaoLocal.HabilitarFarmaciasApp), nome);

            var conexao = new ConfiguracaoConexao();
            nomes.Clear();
            conexao.PropertyChanged += (s, e) => nomes.Add(e.PropertyName);
            conexao.Servidor = "srv";
            conexao.Porta = 3306;
            conexao.Banco = "db";
            conexao.Usuario = "u";
            conexao.Senha = "p";
            // Each connection setter raises exactly one notification, in assignment order.
            // ConnectionString joins the five values under fixed keys and appends Convert Zero
            // Datetime=true.
            Assert.Equal(new[] { "Servidor", "Porta", "Banco", "Usuario", "Senha" }, nomes);
            Assert.Equal("Server=srv;Port=3306;Database=db;Uid=u;Pwd=p;Convert Zero Datetime=true", conexao.ConnectionString());
        }
    }
}
