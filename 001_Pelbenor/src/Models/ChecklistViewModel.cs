/*
 * Runs a vehicle checklist: the user picks a template and enters the odometer reading and
 * direction. The user then answers the template's question groups one page at a time, and the
 * whole run is sent as one checklist. The selected template is loaded in full and sorted by group
 * order. ShowQuestions wraps the current group's questions, SaveAnswers turns them into answers in
 * a shared list, and SubmitAnswers sends that list. The group index and the Group field are shared
 * state that ShowQuestions, SaveAnswers and the submit failure path all depend on. Images uploaded
 * for questions are filed under one folder GUID, which the submitted checklist also carries.
 */
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls;
using Pelbenor.PelbeNorApi;
using Pelbenor.PelbeNorApi.Models;
using Pelbenor.Popups;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Pelbenor.Models
{
    public class ChecklistViewModel : BaseViewModel
    {
        /// <summary>
        /// Answers from every finished group, in the order the groups were completed; SubmitAnswers
        /// sends the whole list at once.
        /// </summary>
        private List<CheckListAnswer> Answers { get; set; }
        /// <summary>
        /// Zero-based index into the sorted CheckList.CheckListTemplateGroups; it only increases,
        /// but for a failed submission, so groups are visited once each and never revisited.
        /// </summary>
        private int group;
        /// <summary>
        /// The group currently on screen. Only ShowQuestions sets it, so after the last group it
        /// still refers to that group, which SaveAnswers and the submit failure path rely on.
        /// </summary>
        private CheckListTemplateGroup Group;
        private List<QuestionWrapper> questionList;
        private Vehicle vehicle;
        private bool step1;
        private bool step2;
        private bool isBasicVisible;
        private bool isQuestionsVisible;
        private int odo;
        private string direction;
        private string currentQuestionGroup;
        private QuestionWrapper selectetTemplateQuestion;
        private CheckListTemplate checkList;
        /// <summary>
        /// Keyed by wrapper instance. ShowQuestions builds new wrappers each time a group is shown,
        /// so entries made for one group never match another group's questions.
        /// </summary>
        private Dictionary<QuestionWrapper, bool> Checks = new Dictionary<QuestionWrapper, bool>();
        private Dictionary<QuestionWrapper, bool> CheckImages = new Dictionary<QuestionWrapper, bool>();
        /// <summary>
        /// Image base name per question, made on the first AnswerQuestionCommand for that wrapper,
        /// so repeated uploads for one question reuse the same file name.
        /// </summary>
        private Dictionary<QuestionWrapper, string> CheckImageName = new Dictionary<QuestionWrapper, string>();
        /// <summary>
        /// A new value for each view model. Every image upload and the submitted checklist's Data
        /// carry it, which ties the images to this run.
        /// </summary>
        public Guid FolderID { get; set; }
        private DelegateCommand loadItemsCommand;
        private DelegateCommand selectChecklistCommand;
        private DelegateCommand goToQuestionsCommand;
        private DelegateCommand goToNextGroupCommand;
        private DelegateCommand answerQuestionCommand;
        private string checkListName;
        private string nextButtonText;

        public string NextButtonText
        {
            get { return nextButtonText; }
            set { SetProperty(ref nextButtonText, value); }
        }

        public List<QuestionWrapper> QuestionList
        {
            get { return questionList; }
            set { SetProperty(ref questionList, value); }
        }

        public Vehicle Vehicle
        {
            get { return vehicle; }
            set { SetProperty(ref vehicle, value); }
        }

        public bool Step1
        {
            get { return step1; }
            set { SetProperty(ref step1, value); }
        }

        public bool Step2
        {
            get { return step2; }
            set {
                SetProperty(ref step2, value);
            }
        }

        public bool IsBasicVisible
        {
            get { return isBasicVisible; }
            set { SetProperty(ref isBasicVisible, value); }
        }

        public bool IsQuestionsVisible
        {
            get { return isQuestionsVisible; }
            set { SetProperty(ref isQuestionsVisible, value); }
        }

        public int Odo
        {
            get { return odo; }
            set { SetProperty(ref odo, value); }
        }

        public string Direction
        {
            get { return direction; }
            set { SetProperty(ref direction, value); }
        }

        public string CurrentQuestionGroup
        {
            get { return currentQuestionGroup; }
            set { SetProperty(ref currentQuestionGroup, value); }
        }


        public QuestionWrapper SelectetTemplateQuestion
        {
            get { return selectetTemplateQuestion; }
            set { SetProperty(ref selectetTemplateQuestion, value); }
        }

        public CheckListTemplate CheckList
        {
            get { return checkList; }
            set { SetProperty(ref checkList, value); }
        }

        public string CheckListName
        {
            get { return checkListName; }
            set { SetProperty(ref checkListName, value); }
        }

        /// <summary>
        /// SelectedVehicle must be set before this runs, as the driver home page does before
        /// navigating. Without a vehicle only Step1 is shown; with one, only Step2.
        /// </summary>
        public ChecklistViewModel(INavigationService navigationService, IDataService dataService)
            : base(navigationService, dataService)
        {
            NextButtonText = "Next";
            CheckListName = "Vehicle Checklist";
            this.Answers = new List<CheckListAnswer>();
            this.Vehicle = this.DataService.SelectedVehicle;
            this.FolderID = Guid.NewGuid();
            IsBasicVisible = true;
            if (this.Vehicle == null)
            {
                Step1 = true;
                Step2 = false;
            }
            else
            {
                Step1 = false;
                Step2 = true;
            }
        }


        public override void OnAppearing()
        {
            base.OnAppearing();
            // The page stays busy until LoadItemsCommand finishes, and that command clears IsBusy
            // whether or not the load succeeded.
            IsBusy = true;
        }

        public List<CheckListTemplate> checkListTemplates { get; set; }
        /// <summary>
        /// Created on first read and reused afterwards, like the other commands here.
        /// </summary>
        public DelegateCommand LoadItemsCommand => loadItemsCommand ?? (loadItemsCommand = new DelegateCommand(ExecuteLoadItemsCommand));

        protected virtual async void ExecuteLoadItemsCommand()
        {
            try
            {
                // Without a vehicle no templates are fetched and checkListTemplates stays null,
                // but IsBusy is still cleared below.
                if (this.Vehicle != null)
                {
                    checkListTemplates = await Api.GetTemplatesForVehicle(this.Vehicle);
                }
            }
            catch (Exception err)
            {
                // Network and server errors show their message; the page stops being busy after it.
                await GetCurrentScreen().DisplayAlert("Error", err.Message, "Ok");
            }

            IsBusy = false;
        }

        public DelegateCommand SelectChecklistCommand => selectChecklistCommand ?? (selectChecklistCommand = new DelegateCommand(ExecuteSelectChecklistCommand));

        private async void ExecuteSelectChecklistCommand()
        {
            Microsoft.Maui.Controls.Page currentScreen = GetCurrentScreen();
            // The popup receives whatever list the load produced, which is null if the load failed
            // or there was no vehicle.
            SelectChecklistPage page = new SelectChecklistPage(checkListTemplates);
            page.Closed += Checklist_Closed;
            try
            {
                await currentScreen.ShowPopupAsync(page);
            }
            catch (Exception err)
            {

            }
        }

        private async void Checklist_Closed(object sender, CommunityToolkit.Maui.Core.PopupClosedEventArgs e)
        {
            if (sender is SelectChecklistPage check)
            {
                // Closing the popup without a selection leaves the current CheckList as it was.
                var chck = check.Selected;
                if (chck != null)
                {
                    try
                    {
                        this.CheckList = chck;
                        // The popup's item is replaced by the full template returned by the API,
                        // and the group index is read against this object.
                        this.CheckList = await Api.GetTemplate(this.CheckList);
                        // Sorting by GroupOrder makes the index group follow that order. For
                        // example, groups with orders 3, 1 and 2 become indexes 1, 2 and 0.
                        this.CheckList.CheckListTemplateGroups = this.CheckList.CheckListTemplateGroups.OrderBy(x => x.GroupOrder).ToList();
                    }
                    catch (Exception err)
                    {
                        // The summary has no groups to answer, so it does not stay selected.
                        this.CheckList = null;
                        await GetCurrentScreen().DisplayAlert("Error", err.Message, "Ok");
                    }
                }
            }
        }

        public DelegateCommand GoToQuestionsCommand => goToQuestionsCommand ?? (goToQuestionsCommand = new DelegateCommand(ExecuteGoToQuestionsCommand));

        private async void ExecuteGoToQuestionsCommand()
        {
            Microsoft.Maui.Controls.Page currentScreen = GetCurrentScreen();
            // Checks run in this order and stop at the first failure: a checklist is chosen, the
            // odometer is above zero, and the direction is not blank.
            if (this.CheckList == null)
            {
                await currentScreen.DisplayAlert("Error", "Please select the Checklist", "Ok");
                return;
            }
            if (this.Odo <= 0)
            {
                await currentScreen.DisplayAlert("Error", "Please enter the Current ODO Reading", "Ok");
                return;
            }
            if (string.IsNullOrWhiteSpace(this.Direction))
            {
                await currentScreen.DisplayAlert("Error", "Please select a direction", "Ok");
                return;
            }

            this.IsBasicVisible = false;
            this.IsQuestionsVisible = true;
            // With a single group, Count 1 equals group 0 plus 1, so the button reads Complete
            // from the first page.
            if (this.CheckList.CheckListTemplateGroups.Count == group + 1)
            {
                NextButtonText = "Complete";
            }
            ShowQuestions();
        }

        private void ShowQuestions()
        {
            // group must be a valid index here; callers only reach this while group is below the
            // group count.
            this.Group = this.CheckList.CheckListTemplateGroups[group];
            CheckListName = "Vehicle Checklist - " + Group.Name.ToUpper();
            // Only questions whose group ID matches this group are kept. They are ordered by
            // GroupOrder, and each is wrapped together with the group.
            this.QuestionList = this.Group.CheckListTemplateQuestions.Where(x => x.CheckListTemplateGroupID == this.Group.ID).OrderBy(x => x.GroupOrder).Select(x => new QuestionWrapper(x, this.Group)).ToList();
            this.CurrentQuestionGroup = this.Group.Name;
        }

        public DelegateCommand GoToNextGroupCommand => goToNextGroupCommand ?? (goToNextGroupCommand = new DelegateCommand(ExecuteGoToNextGroupCommand));

        private async void ExecuteGoToNextGroupCommand()
        {
            // Once the last group is done its submission is under way, and a further tap does
            // nothing.
            if (this.CheckList.CheckListTemplateGroups.Count == group)
            {
                return;
            }
            // A page with unanswered questions leaves group, Answers and the button text
            // unchanged.
            var isValid = ValidateAnswers();
            if (isValid)
            {
                // Answers are saved after incrementing, but SaveAnswers reads QuestionList
                // and Group, which still describe the group just finished, so the answers are
                // tagged correctly. ShowQuestions must stay after the save.
                group++;
                SaveAnswers();
                if(this.CheckList.CheckListTemplateGroups.Count == group+1)
                {
                    NextButtonText = "Complete";
                }
                // Example with three groups: the taps on groups 0 and 1 move to groups 1 and 2,
                // and the second tap also sets Complete. The tap on group 2 makes group 3, which
                // equals Count, and the run is submitted.
                if (this.CheckList.CheckListTemplateGroups.Count == group)
                {
                    await SubmitAnswers();
                }
                else
                {
                    
                    ShowQuestions();
                }
            }
            else
            {
                await GetCurrentScreen().DisplayAlert("Error", "There are unanswered questions", "Ok");
                return;
            }
        }

        /// <summary>
        /// Runs only when there is a vehicle. DriverID or UserID is filled from whichever of Driver
        /// and Admin is set, and CreateDate uses local time.
        /// </summary>
        private async Task SubmitAnswers()
        {
            if (this.Vehicle != null)
            {
                PelbeNorApi.Models.CheckList model = new CheckList
                {
                    CheckListAnswers = this.Answers,
                    CheckListTemplateID = this.CheckList.ID,
                    DriverID = this.DataService.Driver?.ID,
                    Odo = this.Odo,
                    Direction = this.Direction,
                    CreateDate = DateTime.Now,
                    UserID = this.DataService.Admin?.ID,
                    VehicleID = this.Vehicle.ID,
                    Data = this.FolderID.ToString()
                };
                // Writes the full model, answers included, to the console as indented JSON.
                Console.WriteLine(JsonConvert.SerializeObject(model, Formatting.Indented));
                try
                {
                    // Navigating back happens only after the save succeeds; an exception from
                    // either call lands in the catch.
                    await Api.SaveChecklist(model);
                    await NavigationService.GoBackAsync();
                }
                catch (Exception err)
                {
                    // The last group's step is undone, so Complete sends the run again.
                    group--;
                    // The last group's answers are removed because Complete saves them again from
                    // the QuestionList still on screen before it resubmits.
                    this.Answers.RemoveAll(x => x.CheckListTemplateGroupID == this.Group.ID);
                    await GetCurrentScreen().DisplayAlert("Error", err.Message, "Ok");
                }
            }
            
        }

        /// <summary>
        /// Returns false when no group has been shown (QuestionList is null) or any wrapper is
        /// unanswered. A group with no questions passes.
        /// </summary>
        private bool ValidateAnswers()
        {
                if (QuestionList != null)
                {
                    foreach (var item in QuestionList)
                    {
                        if (!item.IsAnswered)
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    return false;
                }
            return true;
        }

        public DelegateCommand AnswerQuestionCommand => answerQuestionCommand ?? (answerQuestionCommand = new DelegateCommand(ExecuteAnswerQuestionCommand));

        private void ExecuteAnswerQuestionCommand()
        {
            if (this.SelectetTemplateQuestion != null)
            {
                var currentScreen = GetCurrentScreen();
                // The first open of a wrapper records it as not checked and gives it an image
                // name; later opens keep both.
                if (!this.Checks.ContainsKey(this.SelectetTemplateQuestion))
                {
                    this.Checks[this.SelectetTemplateQuestion] = false;
                    this.CheckImageName[this.SelectetTemplateQuestion] = Guid.NewGuid().ToString();
                }
                var page = new AnswerQuestionPage(this.SelectetTemplateQuestion, this);
                
                page.Closed += Question_Closed;
                currentScreen.ShowPopup(page);
                // The selection is cleared right after the popup opens, and the command does
                // nothing while it is null.
                this.SelectetTemplateQuestion = null;
            }
        }

        private void Question_Closed(object sender, CommunityToolkit.Maui.Core.PopupClosedEventArgs e)
        {
            var question = e.Result as QuestionWrapper;
        }

        /// <summary>
        /// CheckImageName must already hold the wrapper, which AnswerQuestionCommand ensures before
        /// it opens the popup that receives this view model. The image is sent as base64 under that
        /// name plus .png, in FolderID, with the wrapper's Group as its Side.
        /// </summary>
        internal async Task UploadImage(QuestionWrapper answer, byte[] bytes)
        {
            ChecklistImage model = new ChecklistImage
            {
                Body = Convert.ToBase64String(bytes),
                Side = answer.Group,
                FileName = this.CheckImageName[answer] + ".png",
                FolderID =this.FolderID
            };
            try
            {
                var path = await Api.UploadImage(model);
                // Only a successful upload marks the question checked and stores the returned
                // path, which SaveAnswers later copies into ImagePath.
                this.Checks[answer] = true;
                this.CheckImages[answer] = true;
                answer.UploadedImageUrl = path.FilePath;
            }
            catch (Exception err)
            {
                // Network and server errors show their message, and no image is kept.
                await GetCurrentScreen().DisplayAlert("Error", err.Message, "Ok");
            }
        }

        public Command SaveCommand => new Command(SaveAnswers);

        /// <summary>
        /// Each call appends, so calling it twice for the same group records the answers twice.
        /// </summary>
        private void SaveAnswers()
        {
                if (this.QuestionList != null)
                {
                    foreach (var item in this.QuestionList)
                    {
                        // IsFailed decides between Failed and Pass. The group ID comes from Group,
                        // so this must run before ShowQuestions moves on to the next group.
                        var answer = new CheckListAnswer
                        {
                            CheckListTemplateQuestionID = item.ID,
                            Question = item.Question,
                            Answer = item.IsFailed ? "Failed" : "Pass",
                            Comment = item.Reason,
                            ImagePath = item.UploadedImageUrl,
                            CreateDate = DateTime.Now,
                            CheckListTemplateGroupID = this.Group.ID,
                            CheckListTemplateID = this.CheckList.ID
                        };
                        this.Answers.Add(answer);
                    }
                }
        }

       

    }
}
