/*
 * Registers the configuration manager and dialog manager in a Prism container, then, if a
 * configure action is given, builds options from it and registers the notification settings as one
 * shared instance.
 */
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
            // With a plain Register, each resolve of IDialogManager builds a new DialogManager
            // with its own tracked windows.
            containerRegistry.Register<IDialogManager, Services.DialogManager>();

            // Without a configure action NotificationOptions is not registered, and the dialog
            // manager gets one with the default area and open time.
            if (configureOptions != null)
            {
                var builder = new SyvalorOptionsBuilder();
                configureOptions(builder);

                var options = builder.Build();
                // If the action set no notification options, a default instance with an empty area
                // and a 30-second open time is registered instead.
                if (options.NotificationOptions != null)
                {
                    containerRegistry.RegisterInstance(options.NotificationOptions);
                }
                else containerRegistry.RegisterInstance(new NotificationOptions());
            }
        }
    }
}
