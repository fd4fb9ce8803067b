/*
 * Renders the shared Blazor components with bUnit and checks their markup, the events they react
 * to and the JavaScript they call. DraggableDiv is checked for position before and after a drag,
 * and LoadingSpinner for its optional text. InformationModal is checked for how its parameters
 * shape the Bootstrap modal attributes, which callback each button fires, and that opening and
 * closing go through a JavaScript click on its open button.
 */
using Microsoft.AspNetCore.Components.Web;
using SharedComponents.Components;
using SharedComponents.Components.Modals;
using SharedComponents.Data.Enums;

namespace SharedComponents.Tests;

public class ComponentTests : BunitContext
{
    [Fact]
    public void DraggableDiv_SitsAtItsInitialPlaceAndMovesByThePointersTravel()
    {
        var cut = Render<DraggableDiv>(parameters => parameters
            .Add(div => div.InitX, 30)
            .Add(div => div.InitY, 40)
            .AddChildContent("<p>Notes</p>"));

        Assert.Equal("true", cut.Find("div[draggable]").GetAttribute("draggable"));
        Assert.Equal("Notes", cut.Find("div[draggable] p").TextContent);
        Assert.Contains("top: 40px; left: 30px;", cut.Find("div[draggable]").GetAttribute("style"));

        // The pointer moves by (+60, −50) between drag start (100, 200) and drag end (160, 150),
        // so left goes from 30 to 90 and top from 40 to −10; the position may become negative.
        cut.Find("div[draggable]").DragStart(new DragEventArgs { ClientX = 100, ClientY = 200 });
        cut.Find("div[draggable]").DragEnd(new DragEventArgs { ClientX = 160, ClientY = 150 });

        Assert.Contains("top: -10px; left: 90px;", cut.Find("div[draggable]").GetAttribute("style"));
    }

    [Fact]
    public void LoadingSpinner_ShowsTheTextOnlyWhenAskedTo()
    {
        var cut = Render<LoadingSpinner>(parameters => parameters.Add(spinner => spinner.ShowLoadingText, true));
        Assert.Contains("Loading...", cut.Markup);

        // Rendering again on the same instance with false shows the parameter change is picked up
        // without creating a new component.
        cut.Render(parameters => parameters.Add(spinner => spinner.ShowLoadingText, false));
        Assert.DoesNotContain("Loading...", cut.Markup);
        Assert.Single(cut.FindAll(".spinner-border"));
    }

    [Fact]
    public void InformationModal_RendersTitleBodyFooterSizeAndBackdrop()
    {
        var cut = Render<InformationModal>(parameters => parameters
            .Add(modal => modal.Modaltitle, "Terms")
            .Add(modal => modal.ModalSize, ModalSize.Large)
            .AddChildContent("<p>Body text</p>"));

        Assert.Equal("Terms", cut.Find(".modal-title").TextContent);
        Assert.Equal("Body text", cut.Find(".modal-body p").TextContent);
        Assert.Equal("OK", cut.Find(".modal-footer button").TextContent);
        Assert.Contains("modal-lg", cut.Find(".modal-dialog").ClassList);
        Assert.Equal("true", cut.Find(".modal").GetAttribute("data-bs-backdrop"));
        Assert.Equal("true", cut.Find(".modal").GetAttribute("data-bs-keyboard"));

        // With CloseOnOutsideClick false the backdrop becomes "static" and the keyboard flag
        // false, and an empty OK text drops the whole footer, not just its button.
        cut.Render(parameters => parameters
            .Add(modal => modal.CloseOnOutsideClick, false)
            .Add(modal => modal.OkButtonText, string.Empty));

        Assert.Empty(cut.FindAll(".modal-footer"));
        Assert.Equal("static", cut.Find(".modal").GetAttribute("data-bs-backdrop"));
        Assert.Equal("false", cut.Find(".modal").GetAttribute("data-bs-keyboard"));
    }

    [Fact]
    public void InformationModal_InvokesEachCallbackFromItsButton()
    {
        var calls = new List<string>();
        var cut = Render<InformationModal>(parameters => parameters
            .Add(modal => modal.RefreshCallback, () => calls.Add("refresh"))
            .Add(modal => modal.OnCloseCallback, () => calls.Add("close"))
            .Add(modal => modal.OnConfirmCallback, () => calls.Add("confirm")));

        // Clicks run in this order so the list order shows which button fired which callback: the
        // open button RefreshCallback, the close cross OnCloseCallback and the footer button
        // OnConfirmCallback.
        cut.Find("button[data-bs-toggle]").Click();
        cut.Find(".btn-close").Click();
        cut.Find(".modal-footer button").Click();

        Assert.Equal(["refresh", "close", "confirm"], calls);
    }

    [Fact]
    public async Task InformationModal_OpensAndClosesByClickingItsOpenButtonThroughJavaScript()
    {
        // Loose mode lets JavaScript calls that were not set up return default values instead of
        // failing the test.
        JSInterop.Mode = JSRuntimeMode.Loose;
        var cut = Render<InformationModal>(parameters => parameters.Add(modal => modal.OpenButtonVisible, false));

        await cut.InvokeAsync(() => cut.Instance.OpenModal());
        await cut.InvokeAsync(() => cut.Instance.CloseModal());

        // The open button stays in the markup even with OpenButtonVisible false, and OpenModal and
        // CloseModal must each call "clickElement" with its id, two calls in all.
        var openButtonId = cut.Find("button[data-bs-toggle]").Id;
        Assert.All(JSInterop.VerifyInvoke("clickElement", 2), invocation => Assert.Equal(openButtonId, invocation.Arguments.Single()));
    }
}
