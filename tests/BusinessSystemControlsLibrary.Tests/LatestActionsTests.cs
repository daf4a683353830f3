/*
 * Checks how LatestActions picks one action per code from a patient's sessions: 1 for the
 * audiogram, 129 for the left selection, 130 for the right and 133 for the remote control. With
 * isAscending true the first match in session order is kept; with false the last match is kept.
 * Removed actions and other codes are skipped.
 */
using System;
using BusinessSystemControlsLibrary.Implementation;
using Privevex.Noah.BusinessAPI;
using Xunit;
using Action = Privevex.Noah.BusinessAPI.Action;

namespace BusinessSystemControlsLibrary.Tests
{
    public class LatestActionsTests
    {
        /// <summary>
        /// Every action has format 100 and empty data; only the code varies.
        /// </summary>
        private static Action NewAction(int code)
        {
            return new Action(null, code, 100, new byte[0], DateTime.Now);
        }

        /// <summary>
        /// Each array becomes one session on patient 1, added in the order given.
        /// </summary>
        private static Patient NewPatient(params Action[][] sessions)
        {
            var patient = new Patient(1);
            foreach (Action[] actions in sessions)
            {
                var session = new Session();
                session.Actions.AddRange(actions);
                patient.Sessions.Add(session);
            }
            return patient;
        }

        [Fact]
        public void Init_KeepsEarliestAscendingAndLatestDescending()
        {
            // Code 130 appears only in the first session, so both directions must return that same
            // action.
            Action oldAudiogram = NewAction(1), oldLeft = NewAction(129), right = NewAction(130), oldRemote = NewAction(133);
            Action newAudiogram = NewAction(1), newLeft = NewAction(129), newRemote = NewAction(133);
            Patient patient = NewPatient(new[] { oldAudiogram, oldLeft, right, oldRemote }, new[] { newAudiogram, newLeft, newRemote });
            var latestActions = new LatestActions();

            latestActions.Init(patient, true);
            Assert.Same(oldAudiogram, latestActions.LatestAudiogramAction);
            Assert.Same(oldLeft, latestActions.LeftSelection);
            Assert.Same(right, latestActions.RightSelection);
            Assert.Same(oldRemote, latestActions.RemoteControl);

            latestActions.Init(patient, false);
            Assert.Same(newAudiogram, latestActions.LatestAudiogramAction);
            Assert.Same(newLeft, latestActions.LeftSelection);
            Assert.Same(right, latestActions.RightSelection);
            Assert.Same(newRemote, latestActions.RemoteControl);
        }

        [Fact]
        public void Init_SkipsRemovedAndOtherCodesAndLeavesMissingCodesNull()
        {
            Action removedLeft = NewAction(129), left = NewAction(129);
            // The first 129 action is flagged removed, so even the ascending pass must skip it and
            // pick the later one.
            removedLeft.Removed = true;
            // Codes 131, 132 and 7 match no slot, so the right, remote and audiogram slots stay
            // null in both directions.
            Patient patient = NewPatient(new[] { NewAction(131), removedLeft, NewAction(132) }, new[] { left, NewAction(7) });
            var latestActions = new LatestActions();

            foreach (bool isAscending in new[] { true, false })
            {
                latestActions.Init(patient, isAscending);
                Assert.Same(left, latestActions.LeftSelection);
                Assert.Null(latestActions.RightSelection);
                Assert.Null(latestActions.RemoteControl);
                Assert.Null(latestActions.LatestAudiogramAction);
            }
        }
    }
}
