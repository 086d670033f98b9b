/*
 * Builds a command mediator inside a Unity container and checks how a command travels to its
 * handler and how the handler's output comes back. Handlers, validators and middleware are
 * registered through the options builder, so each test composes only the pieces it needs. The
 * sample commands cover a normal handler, one that throws, and one with no handler at all. The
 * tests require that failures come back as error outputs instead of exceptions, that validation
 * messages from several validators are merged, and that a batch Send is lazy.
 */
using Prism.Unity.Ioc;
using Syvalor.Libs.Cqrs.Defaults;
using Syvalor.Libs.Cqrs.Enums;
using Syvalor.Libs.Cqrs.Interfaces;
using Syvalor.Libs.Mediator.Builders;
using Syvalor.Libs.Mediator.Defaults;
using Syvalor.Libs.Mediator.Extensions;
using Syvalor.Libs.Mediator.Interfaces;
using Syvalor.Libs.Validator.Abstracts;
using Syvalor.Libs.Validator.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Syvalor.Libs.Tests
{
    public class CadastrarCliente : ICommandInput
    {
        public string Nome { get; set; }
        public string Cpf { get; set; }
        public bool Recebido { get; set; }
    }

    public class CadastrarClienteHandler : ICommandHandler<CadastrarCliente>
    {
        public Task<ICommandOutput> Handle(CadastrarCliente command)
        {
            // Recebido records that the handler ran, which lets the tests tell a blocked command
            // from a handled one.
            command.Recebido = true;
            return Task.FromResult<ICommandOutput>(CommandOutput.Success($"{command.Nome} cadastrado"));
        }
    }

    public class CadastrarClienteValidator : AbstractValidator<CadastrarCliente>
    {
        public CadastrarClienteValidator()
        {
            Property(x => x.Nome).IsNotNullOrEmpty("Nome obrigatório");
        }
    }

    /// <summary>
    /// A second validator for the same command type lets the tests check that messages from every
    /// validator are combined.
    /// </summary>
    public class CadastrarClienteCpfValidator : AbstractValidator<CadastrarCliente>
    {
        public CadastrarClienteCpfValidator()
        {
            Property(x => x.Cpf).IsCpf("CPF inválido");
        }
    }

    public class ExcluirCliente : ICommandInput
    {
    }

    public class ExcluirClienteHandler : ICommandHandler<ExcluirCliente>
    {
        /// <summary>
        /// Always throws, so the tests can check how the mediator turns an exception into an
        /// output.
        /// </summary>
        public Task<ICommandOutput> Handle(ExcluirCliente command) => throw new InvalidOperationException("cliente em uso");
    }

    public class SemHandler : ICommandInput
    {
    }

    /// <summary>
    /// Stops a command named "parar", answers null for "nulo" and a default response otherwise.
    /// </summary>
    public class ParadaMiddleware : ICommandMediatorMiddleware
    {
        /// <summary>
        /// Returning a response with false stops the command with the given output, while returning
        /// null or a default response lets it continue, as the "nulo" and "Ana" cases show.
        /// </summary>
        public CommandMiddewareResponse Intercept<T>(T command) where T : class, ICommandInput
        {
            var nome = (command as CadastrarCliente)?.Nome;
            if (nome == "parar") return new CommandMiddewareResponse(false, CommandOutput.Information("parado"));
            if (nome == "nulo") return null;
            return new CommandMiddewareResponse();
        }
    }

    public class MediatorTests
    {
        /// <summary>
        /// Each call creates a new container, so mediators share no registrations.
        /// </summary>
        private static ICommandMediator Mediator(Action<CommandMediatorOptionsBuider> configurar)
        {
            var container = new UnityContainerExtension();
            container.RegisterMediator(configurar);
            return container.Resolve<ICommandMediator>();
        }

        private static CadastrarCliente Valido(string nome = "Ana") => new CadastrarCliente { Nome = nome, Cpf = "52998224725" };

        [Fact]
        public async Task SendEntregaOComandoAoSeuHandler()
        {
            var comando = Valido();
            // Only handlers are registered here, so no validation runs.
            var saida = await Mediator(x => x.WithHandlersFromAssemblyOf<CadastrarClienteHandler>()).Send(comando);
            Assert.True(comando.Recebido);
            Assert.Equal(ECommandOutputType.Success, saida.Type);
            Assert.Equal(new[] { "Ana cadastrado" }, saida.Messages);
        }

        [Fact]
        public async Task ValidacaoParaOComandoInvalidoComTodasAsMensagens()
        {
            var mediator = Mediator(x => x.WithHandlersFromAssemblyOf<CadastrarClienteHandler>().WithValidatorsFromAssemblyOf<CadastrarClienteValidator>());
            var invalido = new CadastrarCliente { Nome = "", Cpf = "52998224724" };
            var saida = await mediator.Send(invalido);
            Assert.False(invalido.Recebido);
            Assert.Equal(ECommandOutputType.Warning, saida.Type);
            // Both messages come back in one Warning output, name message first, and the handler
            // does not run.
            Assert.Equal(new[] { "Nome obrigatório", "CPF inválido" }, saida.Messages);

            var valido = Valido();
            Assert.Equal(ECommandOutputType.Success, (await mediator.Send(valido)).Type);
            Assert.True(valido.Recebido);
        }

        [Fact]
        public async Task MiddlewareParaOuDeixaPassarOComando()
        {
            var mediator = Mediator(x => x.WithHandlersFromAssemblyOf<CadastrarClienteHandler>().AddMiddleware<ParadaMiddleware>());
            var parado = Valido("parar");
            var saida = await mediator.Send(parado);
            Assert.False(parado.Recebido);
            Assert.Equal(ECommandOutputType.Information, saida.Type);
            Assert.Equal(new[] { "parado" }, saida.Messages);

            // A null middleware response is treated as a pass, and the command reaches the
            // handler.
            Assert.Equal(ECommandOutputType.Success, (await mediator.Send(Valido("nulo"))).Type);
            Assert.Equal(ECommandOutputType.Success, (await mediator.Send(Valido("Ana"))).Type);

            mediator = Mediator(x => x.WithHandlersFromAssemblyOf<CadastrarClienteHandler>().AddMiddleware<ParadaMiddleware>().WithValidatorsFromAssemblyOf<CadastrarClienteValidator>());
            Assert.Equal(ECommandOutputType.Information, (await mediator.Send(Valido("parar"))).Type);
            // An empty name passes the middleware and is then rejected by validation as a Warning.
            Assert.Equal(ECommandOutputType.Warning, (await mediator.Send(Valido(""))).Type);
        }

        [Fact]
        public async Task LoteEnviaCadaComandoAoSerPercorrido()
        {
            var mediator = Mediator(x => x.WithHandlersFromAssemblyOf<CadastrarClienteHandler>());
            var comandos = new[] { Valido("Ana"), Valido("Bia") };
            // The returned sequence is lazy: no command is handled until Task.WhenAll enumerates
            // the tasks.
            var tarefas = mediator.Send(comandos.AsEnumerable());
            Assert.DoesNotContain(comandos, x => x.Recebido);

            var saidas = (await Task.WhenAll(tarefas)).Select(x => x.Messages.Single());
            Assert.Equal(new[] { "Ana cadastrado", "Bia cadastrado" }, saidas);
            Assert.All(comandos, x => Assert.True(x.Recebido));
        }

        [Fact]
        public async Task FalhasVoltamComoSaidaDeErro()
        {
            var mediator = Mediator(x => x.WithHandlersFromAssemblyOf<CadastrarClienteHandler>());

            var semHandler = await mediator.Send(new SemHandler());
            Assert.Equal(ECommandOutputType.Error, semHandler.Type);
            // A command with no registered handler yields an Error whose single message contains
            // the command type's name.
            Assert.Contains(nameof(SemHandler), semHandler.Messages.Single());

            var falha = await mediator.Send(new ExcluirCliente());
            Assert.Equal(ECommandOutputType.Error, falha.Type);
            // The exception's message becomes the single message of the Error output.
            Assert.Equal(new[] { "cliente em uso" }, falha.Messages);
        }
    }
}
