/*
 * Runs a command-line example that builds a Unity-backed container, registers the mediator with
 * the handlers and validators found in the assemblies of CadastrarClienteHandler and
 * CadastrarClienteValidator, sends one CadastrarCliente made from the two arguments, and prints
 * the output's type and then each of its messages. CadastrarClienteValidator declares its rules
 * for the name and the CPF, and CadastrarClienteHandler answers with a success output that quotes
 * both values.
 */
using Prism.Unity.Ioc;
using Syvalor.Libs.Cqrs.Defaults;
using Syvalor.Libs.Cqrs.Interfaces;
using Syvalor.Libs.Mediator.Extensions;
using Syvalor.Libs.Mediator.Interfaces;
using Syvalor.Libs.Validator.Abstracts;
using Syvalor.Libs.Validator.Extensions;
using System;
using System.Threading.Tasks;

namespace Syvalor.Example
{
    public class CadastrarCliente : ICommandInput
    {
        public string Nome { get; set; }
        public string Cpf { get; set; }
    }

    public class CadastrarClienteValidator : AbstractValidator<CadastrarCliente>
    {
        public CadastrarClienteValidator()
        {
            Property(x => x.Nome).IsNotEmpty("O nome é obrigatório.");
            Property(x => x.Cpf).IsCpf("O CPF é inválido.");
        }
    }

    public class CadastrarClienteHandler : ICommandHandler<CadastrarCliente>
    {
        /// <summary>
        /// Returns an already completed task, so Send's Result below does not wait on any work in
        /// this handler.
        /// </summary>
        public Task<ICommandOutput> Handle(CadastrarCliente command) =>
            Task.FromResult<ICommandOutput>(CommandOutput.Success($"Cliente {command.Nome} ({command.Cpf}) cadastrado."));
    }

    public static class Program
    {
        /// <summary>
        /// Sends a CadastrarCliente built from the name and CPF given, and prints the output.
        /// </summary>
        public static int Main(string[] args)
        {
            // The exit code is 2 when exactly two arguments are not given; otherwise it is 0,
            // whatever type the output has.
            if (args.Length != 2)
            {
                Console.Error.WriteLine("uso: Syvalor.Example.exe <nome> <cpf>");
                return 2;
            }

            var container = new UnityContainerExtension();
            container.RegisterMediator(options => options
                .WithHandlersFromAssemblyOf<CadastrarClienteHandler>()
                .WithValidatorsFromAssemblyOf<CadastrarClienteValidator>());

            var mediator = container.Resolve<ICommandMediator>();
            // Result blocks until the send task completes, because Main is synchronous.
            var output = mediator.Send(new CadastrarCliente { Nome = args[0], Cpf = args[1] }).Result;

            Console.WriteLine(output.Type);
            foreach (var message in output.Messages)
                Console.WriteLine(message);
            return 0;
        }
    }
}
