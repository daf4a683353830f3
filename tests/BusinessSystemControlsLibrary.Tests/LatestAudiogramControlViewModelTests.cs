/*
 * Checks two behaviours of the latest-audiogram view model. Setting CountryCode raises
 * RegionChangedEvent only on a real change, and CanShowTop follows whether an audiogram action is
 * set.
 */
using System;
using BusinessSystemControlsLibrary.ViewModel;
using Privevex.Noah.BusinessAPI;
using Xunit;
using Action = Privevex.Noah.BusinessAPI.Action;

namespace BusinessSystemControlsLibrary.Tests
{
    public class LatestAudiogramControlViewModelTests
    {
        [Fact]
        public void CountryCode_RaisesRegionChangedOnlyWhenItChanges()
        {
            var viewModel = new LatestAudiogramControlViewModel(new BusinessAPI());
            int raised = 0;
            viewModel.RegionChangedEvent += sender => raised++;

            viewModel.CountryCode = 1031;
            // Setting the same value again must not raise the event, so the count stays at 1.
            viewModel.CountryCode = 1031;

            Assert.Equal(1, raised);
        }

        [Fact]
        public void LatestAudiogramAction_ShowsTheTopRowWhileSet()
        {
            var viewModel = new LatestAudiogramControlViewModel(new BusinessAPI());
            Assert.False(viewModel.CanShowTop);

            viewModel.LatestAudiogramAction = new Action(null, 1, 100, new byte[0], DateTime.Now);
            Assert.True(viewModel.CanShowTop);

            // Clearing the action hides the top row again.
            viewModel.LatestAudiogramAction = null;
            Assert.False(viewModel.CanShowTop);
        }
    }
}
