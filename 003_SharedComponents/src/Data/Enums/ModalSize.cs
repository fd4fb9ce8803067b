/*
 * Lists the Bootstrap modal sizes and maps each one to its Bootstrap CSS class for use in markup.
 */
namespace SharedComponents.Data.Enums;
public enum ModalSize
{
    Default,
    Small,
    Large,
    ExtraLarge,
    FullScreen,
    FullScreenSmDown,
    FullScreenMdDown,
    FullScreenLgDown,
    FullScreenXlDown,
    FullScreenXxlDown
}

public static class ModalSizeExtensions
{
    public static string ToCssClass(this ModalSize modalSize)
    {
        // Default yields no class, so Bootstrap's standard width applies; the discard arm also
        // returns empty for integer values cast to ModalSize that match no member.
        return modalSize switch
        {
            ModalSize.Default => string.Empty,
            ModalSize.Small => "modal-sm",
            ModalSize.Large => "modal-lg",
            ModalSize.ExtraLarge => "modal-xl",
            ModalSize.FullScreen => "modal-fullscreen",
            ModalSize.FullScreenSmDown => "modal-fullscreen-sm-down",
            ModalSize.FullScreenMdDown => "modal-fullscreen-md-down",
            ModalSize.FullScreenLgDown => "modal-fullscreen-lg-down",
            ModalSize.FullScreenXlDown => "modal-fullscreen-xl-down",
            ModalSize.FullScreenXxlDown => "modal-fullscreen-xxl-down",
            _ => string.Empty,
        };
    }
}
