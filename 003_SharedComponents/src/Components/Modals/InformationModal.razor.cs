/*
 * Code-behind for a modal that parent components can open from code and that reports refresh,
 * close and confirm events through optional callbacks. Parameters set the title, button texts,
 * size and whether a click outside or the keyboard dismisses it. Opening goes through a JavaScript
 * click on the open button, which is found by a random id drawn for each instance.
 */
using Microsoft.JSInterop;
using SharedComponents.Data.Enums;

namespace SharedComponents.Components.Modals;
public partial class InformationModal
{
    #region Properties
    [Inject] private IJSRuntime JS { get; set; } = default!;
    [Parameter, EditorRequired]
    public RenderFragment? ChildContent { get; set; }
    [Parameter]
    public string ButtonText { get; set; } = "Open";
    [Parameter]
    public string Modaltitle { get; set; } = string.Empty;
    [Parameter]
    public string OkButtonText { get; set; } = "OK";
    [Parameter]
    public ModalSize ModalSize { get; set; } = ModalSize.Default;
    [Parameter]
    public bool OpenButtonVisible { get; set; } = true;
    [Parameter]
    public bool CloseOnOutsideClick { get; set; } = true;
    [Parameter]
    public bool UseMaxModalHeight { get; set; } = false;
    [Parameter]
    public EventCallback RefreshCallback { get; set; }
    [Parameter]
    public EventCallback OnCloseCallback { get; set; }
    [Parameter]
    public EventCallback OnConfirmCallback { get; set; }

    private Dictionary<string, object> modalBackDropAttributes = new();
    private string ModalHeightStyle => UseMaxModalHeight ? "height:100%;" : string.Empty;
    /// <summary>
    /// Both ids are drawn once per instance, so two modals on one page get different 50-letter ids
    /// with near certainty.
    /// </summary>
    private string ModalId { get; set; } = Data.Helpers.RandomIdGenerator.GetRandomId();
    private string ModalOpenBtnId { get; set; } = Data.Helpers.RandomIdGenerator.GetRandomId();
    #endregion

    #region Event Handlers
    protected override void OnParametersSet()
    {
        // Rebuilt on each parameter update so that a changed CloseOnOutsideClick takes effect;
        // false gives Bootstrap a static backdrop and turns off closing by keyboard.
        modalBackDropAttributes = new Dictionary<string, object>()
        {
            { "data-bs-backdrop", CloseOnOutsideClick ? "true" : "static" },
            { "data-bs-keyboard", CloseOnOutsideClick ? "true" : "false" }
        };
    }
    #endregion

    #region Public functions
    public async Task OpenModal()
    {
        // Calls a page-level JavaScript function named clickElement, which must exist, with the
        // open button's id.
        await JS.InvokeVoidAsync("clickElement", ModalOpenBtnId);
    }

    public async Task CloseModal()
    {
        await JS.InvokeVoidAsync("clickElement", ModalOpenBtnId);
    }
    #endregion

    #region Callback functions
    public async Task Refresh()
    {
        // Each callback is awaited only if the parent bound one; otherwise the call does nothing.
        if (RefreshCallback.HasDelegate)
            await RefreshCallback.InvokeAsync();
    }
    public async Task OnClose()
    {
        if (OnCloseCallback.HasDelegate)
            await OnCloseCallback.InvokeAsync();
    }
    public async Task OnConfirm()
    {
        if (OnConfirmCallback.HasDelegate)
            await OnConfirmCallback.InvokeAsync();
    }
    #endregion
}
