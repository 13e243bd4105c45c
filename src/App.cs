/*
 * Registers the objects the cards look up in FreshIOC's static container when an App is
 * constructed: a new session container, the phone-call helper, and a Microsoft DI provider that
 * holds the e-signature and payment services.
 */
using System;
using FreshMvvm;
using Microsoft.Extensions.DependencyInjection;
using SyleVel.D2CPlatform.MobileApps.Core.Helpers;
using SyleVel.D2CPlatform.MobileApps.Core.ViewModels.Payments.PaymentService;
using SyleVel.D2CPlatform.Shared.Client.Core.StateManagement;
using SyleVel.D2CPlatform.Shared.Client.Features.ESignature.Status;
using Xamarin.Forms;

namespace SyleVel.D2CPlatform.MobileApps.Core
{
    /// <summary>
    /// The class the phone creates. It registers what the cards resolve from FreshIOC.Container.
    /// </summary>
    public class App : Application
    {
        /// <summary>
        /// CardTests relies on each new App bringing a fresh, empty session, since the container
        /// registration is made again every time.
        /// </summary>
        public App()
        {
            FreshIOC.Container.Register<IStateManagerContainer>(new StateManagerContainer());
            FreshIOC.Container.Register<IEssentialsService>(new EssentialsService());

            var services = new ServiceCollection();
            services.AddSingleton<IESignatureStatusService, ESignatureStatusService>();
            services.AddSingleton<IPaymentFlowService, PaymentFlowService>();
            // The two services are singletons inside this provider, and the provider is registered
            // as IServiceProvider. A card resolves the provider first and then asks it for a
            // service.
            FreshIOC.Container.Register<IServiceProvider>(services.BuildServiceProvider());
        }
    }
}
