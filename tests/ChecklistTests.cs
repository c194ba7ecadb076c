/*
 * Drives the checklist flow of CheckListPage through its own controls and popups, then checks what
 * TestApp.Demo holds once the run is sent. The private helpers build on each other. OpenChecklist
 * reaches the page from the driver's home. ChooseTemplate picks a template in the
 * SelectChecklistPage popup and waits for its groups. EnterBasics fills the odometer and direction
 * and presses Next, and OpenQuestion opens AnswerQuestionPage for one question. Server failures
 * are made with TestApp.ServerDown and answered with TapOkOnServerError before the flow goes on.
 */
using Pelbenor.Models;
using Pelbenor.PelbeNorApi.Models;
using Pelbenor.Popups;
using Pelbenor.Views.Vehicles;

namespace Pelbenor.Tests;

public class ChecklistTests
{
    private static (Window, Page, ChecklistViewModel) OpenChecklist()
    {
        var (window, page) = TestApp.OpenFromDriverHome("CHECK LIST");
        return (window, Assert.IsType<CheckListPage>(page), (ChecklistViewModel)page.BindingContext);
    }

    private static SelectChecklistPage OpenTemplates(Page page)
    {
        // The first Image that carries a gesture recognizer is taken as the template picker, and
        // running its tap command stands in for the tap.
        var edit = page.GetVisualTreeDescendants().OfType<Image>().First(i => i.GestureRecognizers.Count > 0);
        ((TapGestureRecognizer)edit.GestureRecognizers[0]).Command.Execute(null);
        // The popup stub adds a shown popup to the page's logical children until CloseAsync, so
        // Single also fails if an earlier popup was left open.
        return page.LogicalChildren.OfType<SelectChecklistPage>().Single();
    }

    private static void ChooseTemplate(Page page, ChecklistViewModel viewModel, string name)
    {
        var popup = OpenTemplates(page);
        // The item must be the instance the popup itself lists, so it is found by Name in
        // CheckListTemplates.
        popup.FindByName<CollectionView>("lstSupplier").SelectedItem = popup.CheckListTemplates.Single(t => t.Name == name);
        popup.Click("Done");
        // The server's copy is set first, and its groups sorted after.
        TestApp.WaitFor(() => viewModel.CheckList?.CheckListTemplateGroups is { } groups && groups.SequenceEqual(groups.OrderBy(g => g.GroupOrder)));
    }

    private static void EnterBasics(Page page, string odo, string direction)
    {
        var entries = page.GetVisualTreeDescendants().OfType<Entry>().ToList();
        // Single fails if the page gains a second numeric Entry or a second Direction field, so
        // the odometer and direction cannot land in the wrong place unnoticed.
        entries.Single(e => e.Keyboard == Keyboard.Numeric).Text = odo;
        entries.Single(e => e.Placeholder == "Direction").Text = direction;
        ((IButtonController)page.FindByName<Button>("BtnNext")).SendClicked();
    }

    private static AnswerQuestionPage OpenQuestion(Page page, QuestionWrapper question)
    {
        page.FindByName<CollectionView>("QuestionsCollection").SelectedItem = question;
        return page.LogicalChildren.OfType<AnswerQuestionPage>().Single();
    }

    /// <summary>
    /// The one-group template is chosen, its basics entered and its one question opened.
    /// </summary>
    private static (Window, Page, ChecklistViewModel, AnswerQuestionPage) OpenMonthlyQuestion()
    {
        var (window, page, viewModel) = OpenChecklist();
        ChooseTemplate(page, viewModel, "Light Vehicle Monthly");
        EnterBasics(page, "120600", "South");
        return (window, page, viewModel, OpenQuestion(page, viewModel.QuestionList.Single()));
    }

    /// <summary>
    /// The group button is the only Button inside the Questions Border, and its Text turns to
    /// Complete on the last group.
    /// </summary>
    private static Button NextGroupButton(Page page) =>
        page.FindByName<Border>("Questions").GetVisualTreeDescendants().OfType<Button>().Single();

    private static void ClickNextGroup(Page page) => ((IButtonController)NextGroupButton(page)).SendClicked();

    [Fact]
    public void WholeRunSendsEveryAnswerInGroupOrder()
    {
        var (window, page, viewModel) = OpenChecklist();
        ChooseTemplate(page, viewModel, "Light Vehicle Daily");
        EnterBasics(page, "120600", "North");
        Assert.True(viewModel.IsQuestionsVisible && !viewModel.IsBasicVisible);
        Assert.Equal("Exterior", viewModel.CurrentQuestionGroup);

        // The Daily template's Exterior group holds three questions here, so Skip(1) answers the
        // second and third and leaves the first open for the unanswered check.
        foreach (var question in viewModel.QuestionList.Skip(1))
            OpenQuestion(page, question).Click("PASS");
        ClickNextGroup(page);
        Assert.Equal("There are unanswered questions", page.WaitForAlert());
        Assert.Equal("Exterior", viewModel.CurrentQuestionGroup);

        OpenQuestion(page, viewModel.QuestionList[0]).Click("PASS");
        Assert.True(viewModel.QuestionList.All(q => q.IsAnswered));
        ClickNextGroup(page);
        Assert.Equal("Cab", viewModel.CurrentQuestionGroup);
        Assert.Equal("Complete", NextGroupButton(page).Text);
        foreach (var question in viewModel.QuestionList)
            OpenQuestion(page, question).Click("PASS");
        ClickNextGroup(page);

        // Waiting until CheckListPage is no longer current lets the save finish before
        // TestApp.Demo is read.
        TestApp.WaitFor(() => window.CurrentPage() is not CheckListPage);
        var saved = TestApp.Demo.CheckLists.Single();
        Assert.Equal((1, 1, 1, 120600, "North"), (saved.CheckListTemplateID, saved.VehicleID, saved.DriverID, saved.Odo, saved.Direction));
        // Question 1 was answered after 2 and 3, yet it is sent first, so answers follow the
        // template's order, three in group 1 and then two in group 2, not the order of tapping.
        Assert.Equal([1, 2, 3, 4, 5], saved.CheckListAnswers.Select(a => a.CheckListTemplateQuestionID));
        Assert.Equal([1, 1, 1, 2, 2], saved.CheckListAnswers.Select(a => a.CheckListTemplateGroupID));
        Assert.All(saved.CheckListAnswers, a => Assert.Equal("Pass", a.Answer));
    }

    [Fact]
    public async Task FailedQuestionSendsItsReasonAndUploadedPhoto()
    {
        var (window, page, viewModel, popup) = OpenMonthlyQuestion();
        var question = popup.SelectetTemplateQuestion;
        popup.Click("FAIL");
        popup.GetVisualTreeDescendants().OfType<Editor>().Single().Text = "Oil low";

        // What AnswerQuestionPage.TakePhoto does once the camera has given a photo.
        await viewModel.UploadImage(question, [1, 2, 3]);
        question.IsAnswered = true;
        // The question is the close result, which reaches whoever awaited ShowPopupAsync through
        // the popup's TaskCompletionSource.
        await popup.CloseAsync(question);
        ClickNextGroup(page);

        TestApp.WaitFor(() => window.CurrentPage() is not CheckListPage);
        var answer = TestApp.Demo.CheckLists.Single().CheckListAnswers.Single();
        Assert.Equal(("Failed", "Oil low"), (answer.Answer, answer.Comment));
        // The server decodes the Base64 Body and writes it to ImagePath, so reading back 1, 2, 3
        // shows the photo arrived intact.
        Assert.Equal([1, 2, 3], File.ReadAllBytes(answer.ImagePath));
        // The server keeps each image in a folder named after FolderID, so the path holds the view
        // model's FolderID.
        Assert.Contains(viewModel.FolderID.ToString(), answer.ImagePath);
    }

    [Fact]
    public void TappingCompleteTwiceSendsTheRunOnce()
    {
        var (window, page, _, popup) = OpenMonthlyQuestion();
        popup.Click("PASS");

        // The second click follows the first at once. Each SaveChecklist call stores a new
        // checklist, so exactly one stored checklist means exactly one send.
        ClickNextGroup(page);
        ClickNextGroup(page);

        TestApp.WaitFor(() => window.CurrentPage() is not CheckListPage);
        Assert.Single(Assert.Single(TestApp.Demo.CheckLists).CheckListAnswers);
    }

    [Fact]
    public void ServerErrorOnCompleteIsShownAndTheRunCanBeSentAgain()
    {
        var (window, page, _, popup) = OpenMonthlyQuestion();
        popup.Click("PASS");
        TestApp.ServerDown();

        ClickNextGroup(page);
        // After OK and ServerUp, the same button sends the run, and only that one attempt is
        // stored.
        page.TapOkOnServerError();
        TestApp.ServerUp();
        ClickNextGroup(page);

        TestApp.WaitFor(() => window.CurrentPage() is not CheckListPage);
        Assert.Single(Assert.Single(TestApp.Demo.CheckLists).CheckListAnswers);
    }

    [Fact]
    public async Task ServerErrorOnPhotoUploadIsShownAndLeavesNoImage()
    {
        var (_, page, viewModel, popup) = OpenMonthlyQuestion();
        var question = popup.SelectetTemplateQuestion;
        popup.Click("FAIL");
        TestApp.ServerDown();

        // The task is awaited only after OK is tapped, so the alert raised while it runs is
        // answered first.
        var upload = viewModel.UploadImage(question, [1, 2, 3]);
        page.TapOkOnServerError();
        await upload;

        Assert.Null(question.UploadedImageUrl);
    }

    [Fact]
    public void ServerErrorWhileLoadingTemplatesIsShown()
    {
        var window = TestApp.Start();
        var home = window.SignIn("thabo@demo.example", "driver1");
        home.WaitForVehicle();
        TestApp.ServerDown();

        home.Click("CHECK LIST");
        TestApp.WaitFor(() => window.CurrentPage() is CheckListPage);

        window.CurrentPage().TapOkOnServerError();
    }

    [Fact]
    public void ServerErrorWhileFetchingTheTemplateIsShownAndNoneIsChosen()
    {
        var (_, page, viewModel) = OpenChecklist();
        TestApp.ServerDown();
        var popup = OpenTemplates(page);
        // The templates were listed while the server was up, and they come without groups, as
        // GetTemplatesForVehicle returns them. Done therefore needs the full template from the
        // server, which now fails.
        popup.FindByName<CollectionView>("lstSupplier").SelectedItem = popup.CheckListTemplates[0];

        popup.Click("Done");

        page.TapOkOnServerError();
        Assert.Null(viewModel.CheckList);
    }

    [Theory]
    [InlineData(null, "120600", "North", "Please select the Checklist")]
    [InlineData("Light Vehicle Daily", "0", "North", "Please enter the Current ODO Reading")]
    [InlineData("Light Vehicle Daily", "120600", " ", "Please select a direction")]
    public void BasicStepStaysWithoutTemplateOdoOrDirection(string template, string odo, string direction, string alert)
    {
        var (_, page, viewModel) = OpenChecklist();
        if (template != null)
            ChooseTemplate(page, viewModel, template);

        EnterBasics(page, odo, direction);

        Assert.Equal(alert, page.WaitForAlert());

        Assert.True(viewModel.IsBasicVisible && !viewModel.IsQuestionsVisible);
    }

    [Fact]
    public void TemplatePopupSearchFiltersByNameAndDoneNeedsASelection()
    {
        var (_, page, viewModel) = OpenChecklist();
        var popup = OpenTemplates(page);
        var list = popup.FindByName<CollectionView>("lstSupplier");
        // Two templates are listed: GetTemplatesForVehicle returns the active ones for the
        // vehicle's body type.
        Assert.Equal(2, ((IEnumerable<CheckListTemplate>)list.ItemsSource).Count());

        // MONTH in capitals still finds Light Vehicle Monthly, so the search ignores case.
        popup.GetVisualTreeDescendants().OfType<SearchBar>().Single().Text = "MONTH";

        Assert.Equal(["Light Vehicle Monthly"], ((IEnumerable<CheckListTemplate>)list.ItemsSource).Select(t => t.Name));
        // slButton stays disabled even with the list narrowed to one template, until that template
        // is selected.
        Assert.False(popup.FindByName<Button>("slButton").IsEnabled);
        list.SelectedItem = ((IEnumerable<CheckListTemplate>)list.ItemsSource).Single();
        Assert.True(popup.FindByName<Button>("slButton").IsEnabled);
    }
}
