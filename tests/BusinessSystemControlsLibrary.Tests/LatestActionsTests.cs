using System;
using BusinessSystemControlsLibrary.Implementation;
using Privevex.Noah.BusinessAPI;
using Xunit;
using Action = Privevex.Noah.BusinessAPI.Action;

namespace BusinessSystemControlsLibrary.Tests
{
    public class LatestActionsTests
    {
        private static Action NewAction(int code)
        {
            return new Action(null, code, 100, new byte[0], DateTime.Now);
        }

        [Fact]
        public void Init_KeepsEarliestAscendingAndLatestDescending()
        {
            var patient = new Patient(1);
            var first = new Session();
            var second = new Session();
            patient.Sessions.Add(first);
            patient.Sessions.Add(second);

            Action oldAudiogram = NewAction(1), oldLeft = NewAction(129), right = NewAction(130);
            Action newAudiogram = NewAction(1), newLeft = NewAction(129);
            first.Actions.AddRange(new[] { oldAudiogram, oldLeft, right });
            second.Actions.AddRange(new[] { newAudiogram, newLeft });

            var latestActions = new LatestActions();

            latestActions.Init(patient, true);
            Assert.Same(oldAudiogram, latestActions.LatestAudiogramAction);
            Assert.Same(oldLeft, latestActions.LeftSelection);
            Assert.Same(right, latestActions.RightSelection);

            latestActions.Init(patient, false);
            Assert.Same(newAudiogram, latestActions.LatestAudiogramAction);
            Assert.Same(newLeft, latestActions.LeftSelection);
            Assert.Same(right, latestActions.RightSelection);
        }
    }
}
