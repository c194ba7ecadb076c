/*
 * Records the user's answer to one checklist question in a popup and hands the same question back
 * when the popup closes. Pass clears the failure flag, marks the question answered and closes.
 * Fail only flags the question. Upload asks for camera permission, takes a photo, shows it on the
 * question and sends its bytes through the shared checklist view model. It then marks the question
 * answered and closes.
 */
using CommunityToolkit.Maui.Views;
using Pelbenor.PelbeNorApi.Models;
using Pelbenor.Models;
using System;
using System.IO;
using System.Threading.Tasks;


namespace Pelbenor.Popups
{

    public partial class AnswerQuestionPage : Popup
    {

        public AnswerQuestionPage()
        {
            InitializeComponent();
        }
        

        /// <summary>
        /// The handlers dereference SelectetTemplateQuestion, so they need this constructor rather
        /// than the parameterless one. Setting the binding context to the popup itself lets the
        /// XAML bind to these properties.
        /// </summary>
        public AnswerQuestionPage(QuestionWrapper selectetTemplateQuestion, ChecklistViewModel checklistViewModel)
        {
            InitializeComponent();
            SelectetTemplateQuestion = selectetTemplateQuestion;
            ChecklistViewModel = checklistViewModel;
            BindingContext = this;
        }

        public CheckListTemplate CheckListTemplate {  get; }
        public QuestionWrapper SelectetTemplateQuestion { get; }
        public ChecklistViewModel ChecklistViewModel { get; }    

        private void PassBtn_Clicked(object sender, EventArgs e)
        {
            SelectetTemplateQuestion.IsFailed = false;
            SelectetTemplateQuestion.IsAnswered = true;
            ClosePopup();

        }

        /// <summary>
        /// Leaves the popup open and IsAnswered unchanged. A later Pass resets IsFailed to false,
        /// while an upload keeps it true.
        /// </summary>
        private void FailBtn_Clicked(object sender, EventArgs e)
        {
            SelectetTemplateQuestion.IsFailed = true;
        }

        private async void UploadBtn_Clicked(object sender, EventArgs e)
        {
            await TakePhoto();
        }

        /// <summary>
        /// Prompts only when permission is not already granted, and returns true only if the final
        /// status is Granted.
        /// </summary>
        private async Task<bool> CheckCameraPermissionAsync()
        {
            var status = await Microsoft.Maui.ApplicationModel.Permissions.CheckStatusAsync<Microsoft.Maui.ApplicationModel.Permissions.Camera>();

            if (status != Microsoft.Maui.ApplicationModel.PermissionStatus.Granted)
            {
                status = await Microsoft.Maui.ApplicationModel.Permissions.RequestAsync<Microsoft.Maui.ApplicationModel.Permissions.Camera>();
            }

            return status == Microsoft.Maui.ApplicationModel.PermissionStatus.Granted;
        }

        private async Task TakePhoto()
        {
            // Whether permission is refused, the capture is cancelled or a photo is uploaded, the
            // question is still marked answered and the popup closes.
            if (await CheckCameraPermissionAsync())
            {
                var photo = await MediaPicker.CapturePhotoAsync();
                if (photo != null)
                {
                    // The preview is set from the local file before the upload, so it appears even
                    // while the upload is still running.
                    SelectetTemplateQuestion.UploadedImage = ImageSource.FromFile(photo.FullPath);
                    var sourceImageData = File.ReadAllBytes(photo.FullPath);

                    await ChecklistViewModel.UploadImage(SelectetTemplateQuestion, sourceImageData);

                }
                else
                {
                    Console.WriteLine("Camera permission denied.");
                }
            }

            SelectetTemplateQuestion.IsAnswered = true;
            ClosePopup();
        }

        /// <summary>
        /// The question object is the popup's result value for whoever awaits the popup.
        /// </summary>
        private async void ClosePopup()
        {
            await CloseAsync(SelectetTemplateQuestion);
        }
    }
}
