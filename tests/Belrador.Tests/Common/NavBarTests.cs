using System.Collections.Generic;
using Belrador.Common.Modules.TopNavBar.Models.Base;
using Belrador.MVVM.Events;
using Prism.Events;
using Xunit;

namespace Belrador.Tests.Common
{
    public interface IPagesNavBar
    {
        bool IsFirstSelected { get; set; }
        bool IsSecondSelected { get; set; }
        bool IsThirdSelected { get; set; }
    }

    public class PagesNavBarEvent : PubSubEvent<PagesNavBarEventArgs> { }

    public class PagesNavBarEventArgs : GenericChangedEventArgs<bool>
    {
        public PagesNavBarEventArgs() { }

        public PagesNavBarEventArgs(bool value, string propertyName = null, object sender = null) : base(value, propertyName, sender) { }
    }

    // A left-bar menu built the way the program builds its own: one flag per page, all set through the radio helper.
    public sealed class PagesNavBar : NavBarBase<PagesNavBarEvent, PagesNavBarEventArgs, bool>, IPagesNavBar
    {
        private bool _IsFirstSelected, _IsSecondSelected, _IsThirdSelected;

        public PagesNavBar(EventAggregator eventAggregator) : base(eventAggregator)
        {
            AddInterfacePropertiesToDictionary(typeof(IPagesNavBar));
            SetInitialLastSelection(nameof(IsFirstSelected));
            EnableRememberLastSelectedItem();
        }

        public bool IsFirstSelected { get => _IsFirstSelected; set => SetPropertyAndEnforceRadioButtonLogic(ref _IsFirstSelected, value); }
        public bool IsSecondSelected { get => _IsSecondSelected; set => SetPropertyAndEnforceRadioButtonLogic(ref _IsSecondSelected, value); }
        public bool IsThirdSelected { get => _IsThirdSelected; set => SetPropertyAndEnforceRadioButtonLogic(ref _IsThirdSelected, value); }

        public void Show(bool isShown)
        {
            if (isShown) SelectLastSelected();
            else DeselectAllItems();
        }
    }

    public class NavBarTests
    {
        [Fact]
        public void SelectingAnItemDeselectsTheOthersAndPublishesEachChange()
        {
            var aggregator = new EventAggregator();
            var published = new List<string>();
            aggregator.GetEvent<PagesNavBarEvent>().Subscribe(e => published.Add(e.PropertyName + "=" + e.Value));
            var navBar = new PagesNavBar(aggregator);

            navBar.IsFirstSelected = true;
            navBar.IsSecondSelected = true;
            navBar.IsSecondSelected = false;

            Assert.False(navBar.IsFirstSelected);
            Assert.True(navBar.IsSecondSelected);
            Assert.False(navBar.IsThirdSelected);
            Assert.Equal(new[] { "IsFirstSelected=True", "IsSecondSelected=True", "IsFirstSelected=False" }, published);
        }

        [Fact]
        public void HidingDeselectsAllAndShowingReselectsTheLastSelected()
        {
            var navBar = new PagesNavBar(new EventAggregator());
            navBar.IsThirdSelected = true;

            navBar.Show(false);
            Assert.False(navBar.IsFirstSelected || navBar.IsSecondSelected || navBar.IsThirdSelected);

            navBar.Show(true);
            Assert.True(navBar.IsThirdSelected);
            Assert.False(navBar.IsFirstSelected || navBar.IsSecondSelected);
        }
    }
}
