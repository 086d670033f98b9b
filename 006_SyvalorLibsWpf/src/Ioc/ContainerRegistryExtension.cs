using Prism.Ioc;
using Syvalor.Libs.Comum.Configuracoes;
using Syvalor.Libs.Wpf.Interfaces;
using Syvalor.Libs.Wpf.Options;
using System;

namespace Syvalor.Libs.Wpf.Ioc
{
    public static class ContainerRegistryExtension
    {
        public static void RegisterSyvalor(this IContainerRegistry containerRegistry, Action<SyvalorOptionsBuilder> configureOptions = null)
        {
            containerRegistry.Register<GerenciadorDeConfiguracoes>();


            // Without a configure action, neither NotificationOptions nor IDialogManager is
            // registered.
            if (configureOptions != null)
            {
                var builder = new SyvalorOptionsBuilder();
                configureOptions(builder);

                var options = builder.Build();
                if (options.NotificationOptions != null)
                {
                    containerRegistry.RegisterInstance(options.NotificationOptions);
                    // IDialogManager is registered only when notifications were configured;
                    // otherwise resolving it fails.
                    containerRegistry.Register<IDialogManager, Services.DialogManager>();
                }
                else containerRegistry.RegisterInstance(new NotificationOptions());
            }
        }
    }
}
