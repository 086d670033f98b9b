/*
 * Starts a local FTP server process for each test on a free loopback port and waits until it
 * accepts connections. The test then uploads a file through EnviarViaFtp, checks that the file
 * arrived in the served folder, and requires that a wrong password surfaces as a WebException.
 * Dispose kills the server and waits for it to exit.
 */
using Syvalor.Libs.Comum.Extensoes;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Syvalor.Libs.Tests
{
    /// <summary>
    /// Uploads to a real FTP server (Debian's python3-pyftpdlib) on 127.0.0.1, started and stopped here.
    /// </summary>
    public class FtpTests : IDisposable
    {
        private readonly string _raiz = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "syvalor-ftp-" + Guid.NewGuid())).FullName;
        private readonly int _porta;
        private readonly Process _servidor;

        public FtpTests()
        {
            // Binding to port 0 lets the operating system pick a free port; the listener is
            // stopped right away so the server can bind that same port.
            var livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            _porta = ((IPEndPoint)livre.LocalEndpoint).Port;
            livre.Stop();
            // The upload target folder must exist before the server starts, since the test sends
            // files to /entrada.
            Directory.CreateDirectory(Path.Combine(_raiz, "entrada"));

            _servidor = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                $"-m pyftpdlib -i 127.0.0.1 -p {_porta} -w -d {_raiz} -u syvalor -P segredo")
            { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
            // Both output streams are read asynchronously, so the server never blocks writing to a
            // full pipe.
            _servidor.ErrorDataReceived += (s, e) => { };
            _servidor.BeginErrorReadLine();
            _servidor.BeginOutputReadLine();

            // Retries the connection 100 times, 100 ms apart; on the next attempt the exception
            // filter no longer matches, so the SocketException escapes the constructor and fails
            // the test.
            for (var tentativa = 0; ; tentativa++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", _porta)) return;
                }
                catch (SocketException) when (tentativa < 100)
                {
                    Thread.Sleep(100);
                }
            }
        }

        [Fact]
        public async Task EnviarViaFtpEntregaOArquivoEFalhaComSenhaErrada()
        {
            var arquivo = new FileInfo(Path.Combine(Path.GetTempPath(), $"syvalor-{Guid.NewGuid()}.txt"));
            File.WriteAllText(arquivo.FullName, "conteúdo enviado");

            await arquivo.EnviarViaFtp($"ftp://127.0.0.1:{_porta}/entrada", "syvalor", "segredo");
            Assert.Equal("conteúdo enviado", File.ReadAllText(Path.Combine(_raiz, "entrada", arquivo.Name)));

            await Assert.ThrowsAsync<WebException>(() => arquivo.EnviarViaFtp($"ftp://127.0.0.1:{_porta}/entrada", "syvalor", "errada"));
        }

        public void Dispose()
        {
            // Waiting for exit ensures the process has ended, and its port is released, before the
            // next test starts its own server.
            _servidor.Kill();
            _servidor.WaitForExit();
        }
    }
}
