using System;
using System.Linq;
using RALTABEX.Core.IoC.Enums;
using RALTABEX.Core.IoC.Implementations;
using RALTABEX.Core.MVVM;
using RALTABEX.Core.MVVM.Xamarin.Behaviors;
using RALTABEX.Core.Xamarin.Consent;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace RALTABEX.Tests
{
    public class SharedLibraryTests
    {
        public class InitializedViewModel : ViewModelBase
        {
            public string Calls = "";
            public override void Initialized() => Calls += "()";
            public override void Initialized(object parameter) => Calls += "(" + parameter + ")";
        }

        [Fact]
        public void ViewModelFactoryHandsOnItsParameter()
        {
            var container = new IocContainer();
            container.Register<InitializedViewModel>(LifeCycle.Transient);
            var factory = new RALTABEX.Core.MVVM.Xamarin.Factories.ViewModelFactory(container);

            Assert.Equal("()", factory.Create<InitializedViewModel>().Calls);
            Assert.Equal("(7)", factory.Create<InitializedViewModel>(7).Calls);
        }

        [Fact]
        public void EventToCommandBehaviorRunsItsCommandOnTheNamedEvent()
        {
            Forms.Init(new Android.App.Activity(), null);
            int runs = 0;
            var view = new ContentView { BindingContext = new RALTABEX.Core.MVVM.Commands.Command(() => runs++) };
            view.Behaviors.Add(new EventToCommandBehavior { EventName = nameof(View.SizeChanged) });
            view.Behaviors.OfType<EventToCommandBehavior>().Single().SetBinding(EventToCommandBehavior.CommandProperty, ".");

            Assert.Equal(0, runs);
            view.Layout(new Rectangle(0, 0, 10, 10));
            Assert.Equal(1, runs);
        }

        [Fact]
        public void ConsentAnswerRaisesItsEventAndClosesThePopup()
        {
            Forms.Init(new Android.App.Activity(), null);
            var service = new AdsConsentService();
            string chosen = null;
            service.PersonalAdsSelected += (s, e) => chosen = "personal";
            service.NonPersonalAdsSelected += (s, e) => chosen = "non-personal";

            service.ShowConsent("https://terms", "https://privacy");
            var popup = PopupNavigation.Instance.PopupStack.Last();
            HeadlessPlatform.Current.Tap(popup.Descendants().OfType<Button>().Last());

            Assert.Equal("non-personal", chosen);
            Assert.DoesNotContain(popup, PopupNavigation.Instance.PopupStack);
        }
    }
}
