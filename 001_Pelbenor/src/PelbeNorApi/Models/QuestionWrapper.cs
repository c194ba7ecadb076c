/*
 * Wraps a checklist template question for display. The constructor copies the question's ID, text
 * and GroupOrder and the group's name; after that the wrapper tracks whether the question is
 * answered or failed, plus an uploaded image. IsAnswered, IsFailed and UploadedImage raise
 * PropertyChanged so bound views refresh, but the other properties do not, so later changes to
 * them do not reach a binding.
 */
using Microsoft.Maui.Controls;
using System.ComponentModel;

namespace Pelbenor.PelbeNorApi.Models
{
    public class QuestionWrapper : INotifyPropertyChanged
    {
        public int ID { get; set; }
        public string Question { get; set; }
        public string Group { get; set; }
        public string Reason { get; set; }
        public int GroupOrder { get; set; }
        public string UploadedImageUrl { get; set; }
        private bool _isAnswered;
        public bool IsAnswered
        {
            get => _isAnswered;
            set { if (_isAnswered != value) { _isAnswered = value; OnPropertyChanged(nameof(IsAnswered)); } }
        }

        private bool _isFailed;
        public bool IsFailed
        {
            get => _isFailed;
            set { if (_isFailed != value) { _isFailed = value; OnPropertyChanged(nameof(IsFailed)); } }
        }

        private Microsoft.Maui.Controls.ImageSource _uploadedImage;
        public Microsoft.Maui.Controls.ImageSource UploadedImage
        {
            get => _uploadedImage;
            // Unlike the two flags, this raises PropertyChanged on every set, even when the same
            // image is assigned again.
            set { _uploadedImage = value; OnPropertyChanged(nameof(UploadedImage)); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public QuestionWrapper(CheckListTemplateQuestion original, CheckListTemplateGroup group)
        {
            this.ID = original.ID;
            this.Question = original.Question;
            this.GroupOrder = original.GroupOrder;
            this.Group = group.Name;
            // Both backing fields already default to false, so these sets raise no event.
            this.IsAnswered = false;
            this.IsFailed = false;
        }
    }

}
