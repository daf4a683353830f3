/*
 * Checks the comment box view model's round trip through the patient manager. Comments are stored
 * as UTF-16 bytes under comment type 1 for the business server's current patient, loaded into
 * Comments, and written back by the save command. IsDataUnSaved tracks whether an edit is pending
 * between load and save.
 */
using System.Text;
using BusinessSystemControlsLibrary.ViewModel;
using PatientManagerServer;
using Privevex.Noah.BusinessAPI;
using Xunit;

namespace BusinessSystemControlsLibrary.Tests
{
    public class CommentBoxControlViewModelTests
    {
        /// <summary>
        /// Reads back what the patient manager holds for a patient and comment type. A null result
        /// means nothing was ever stored; otherwise the object is expected to be a
        /// SimpleTextComment.
        /// </summary>
        private static string StoredComment(PatientManager patientManager, int patientId, int type)
        {
            object comment = null;
            patientManager.GetPatientComments(patientId, type, ref comment);
            return comment == null ? null : ((SimpleTextComment)comment).Comments;
        }

        [Fact]
        public void LoadEditAndSave_StoresTheCommentAsUtf16UnderType1()
        {
            var businessServer = new BusinessAPI { CurrentPatient = new Patient(7) };
            var patientManager = new PatientManager();
            int result;
            // Seeds patient 7's type-1 comment with Encoding.Unicode bytes, the encoding the view
            // model must decode for LoadComments to show "Stored".
            patientManager.PutPatientComments(7, 1, Encoding.Unicode.GetBytes("Stored"), out result);
            var viewModel = new CommentBoxControlViewModel(businessServer, patientManager, null);

            viewModel.LoadComments();
            Assert.Equal("Stored", viewModel.Comments);
            Assert.False(viewModel.IsDataUnSaved);

            viewModel.Comments = "Edited";
            Assert.True(viewModel.IsDataUnSaved);
            // Saving writes the edit back under the same patient and type and clears the pending
            // flag.
            viewModel.SavePatientCommentsCommand.Execute(null);

            Assert.Equal("Edited", StoredComment(patientManager, 7, 1));
            Assert.False(viewModel.IsDataUnSaved);
        }

        [Fact]
        public void LoadComments_WithNoneStored_ShowsEmptyTextAndSavesOnlyAfterAnEdit()
        {
            var businessServer = new BusinessAPI { CurrentPatient = new Patient(8) };
            var patientManager = new PatientManager();
            var viewModel = new CommentBoxControlViewModel(businessServer, patientManager, null);

            viewModel.LoadComments();
            Assert.Equal(string.Empty, viewModel.Comments);
            Assert.False(viewModel.IsDataUnSaved);

            // With nothing edited, the command stores nothing, so patient 8 still has no type-1
            // comment afterwards.
            viewModel.SavePatientCommentsCommand.Execute(null);
            Assert.Null(StoredComment(patientManager, 8, 1));

            viewModel.Comments = "First comment";
            Assert.True(viewModel.IsDataUnSaved);
            viewModel.SavePatientCommentsCommand.Execute(null);
            Assert.Equal("First comment", StoredComment(patientManager, 8, 1));
        }
    }
}
