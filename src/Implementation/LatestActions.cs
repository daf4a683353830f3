/*
 * Scans a patient's sessions for the first non-removed action of each of four data-type codes: 1
 * fills LatestAudiogramAction, 129 LeftSelection, 130 RightSelection and 133 RemoteControl. Init
 * clears all four before scanning, so the properties reflect only the latest call. The ascending
 * flag picks the scan order, either from the first session and action forward or from the last
 * backward, and so decides which match counts as first. Scanning stops as soon as all four
 * properties are filled.
 */
using System;
using System.Collections.Generic;
using Privevex.Noah.BusinessAPI;
using Action = Privevex.Noah.BusinessAPI.Action;

namespace BusinessSystemControlsLibrary.Implementation
{
    public class LatestActions
    {
        public Action LeftSelection { get; set; }

        public Action RightSelection { get; set; }

        public Action RemoteControl { get; set; }

        public Action LatestAudiogramAction { get; set; }

        List<Action> _Actions = null;

        public LatestActions()
        {
        }

        /// <summary>
        /// activePatient, its Sessions and each session's Actions must be non-null, or the loops
        /// throw NullReferenceException. A property stays null when no matching action exists; for
        /// a patient with no sessions, all four remain null.
        /// </summary>
        public void Init(Patient activePatient, bool isAscending)
        {
            _Actions = new List<Action>();

            LeftSelection = null;
            RightSelection = null;
            RemoteControl = null;
            LatestAudiogramAction = null;

            // Stop flag for both loop conditions; it turns true only once all four properties hold
            // an action.
            bool isResult = false;

            if (isAscending)
            {
                for (int i = 0; i < activePatient.Sessions.Count && !isResult; i++)
                {
                    Session session = activePatient.Sessions[i];

                    for (int j = 0; j < session.Actions.Count && !isResult; j++)
                    {
                        Action action = session.Actions[j];

                        // Removed actions are skipped before the switch, so they can neither fill
                        // a property nor end the scan.
                        if (action.Removed)
                            continue;

                        switch (action.DataType.Code)
                        {
                            case 1:
                                {
                                    // Only the first match in scan order is kept; later actions
                                    // with the same code are ignored.
                                    if (LatestAudiogramAction == null)
                                        LatestAudiogramAction = action;

                                    break;
                                }
                            case 129:
                                {
                                    if (LeftSelection == null)
                                        LeftSelection = action;

                                    break;
                                }
                            case 130:
                                {
                                    if (RightSelection == null)
                                        RightSelection = action;

                                    break;
                                }
                            case 133:
                                {
                                    if (RemoteControl == null)
                                        RemoteControl = action;

                                    break;
                                }
                            // Codes 131 and 132, like any other code, fill nothing but still reach
                            // the completeness check below.
                            case 131:
                            case 132:
                                break;
                            default: // We only need the above function types here.
                                break;
                        }

                        // Example: with the audiogram and both selections already found, an action
                        // with code 133 sets RemoteControl, all four are non-null, isResult stays
                        // true and both loops end before the next action.
                        isResult = true;

                        if (LeftSelection == null || RightSelection == null || RemoteControl == null || LatestAudiogramAction == null)
                            isResult = false;
                    }
                }
            }
            else
            {
                // Counts k and l down from Count to 1 and indexes with k - 1 and l - 1, so it
                // visits the ascending branch's positions in reverse; the switch and stop test
                // match that branch.
                for (int k = activePatient.Sessions.Count; k > 0 && !isResult; k--)
                {
                    Session session = activePatient.Sessions[k - 1];

                    for (int l = session.Actions.Count; l > 0 && !isResult; l--)
                    {
                        Action action = session.Actions[l - 1];

                        if (action.Removed)
                            continue;

                        switch (action.DataType.Code)
                        {
                            case 1:
                                {
                                    if (LatestAudiogramAction == null)
                                        LatestAudiogramAction = action;

                                    break;
                                }
                            case 129:
                                {
                                    if (LeftSelection == null)
                                        LeftSelection = action;

                                    break;
                                }
                            case 130:
                                {
                                    if (RightSelection == null)
                                        RightSelection = action;

                                    break;
                                }
                            case 133:
                                {
                                    if (RemoteControl == null)
                                        RemoteControl = action;

                                    break;
                                }
                            case 131:
                            case 132:
                                break;
                            default: // We only need the above function types here.
                                break;
                        }

                        isResult = true;

                        if (LeftSelection == null || RightSelection == null || RemoteControl == null || LatestAudiogramAction == null)
                            isResult = false;
                    }
                }
            }
        }
    }
}
