/*
 * Exposes one flag that controls whether the spinner shows its loading text.
 */
namespace SharedComponents.Components;
public partial class LoadingSpinner
{
    #region Properties
    [Parameter]
    public bool ShowLoadingText { get; set; }
    #endregion
}
