/*
 * Tracks a draggable element's position: a drag start records the pointer's client coordinates,
 * and a drag end adds the pointer's movement since then to a running offset that begins at InitX
 * and InitY.
 */
using Microsoft.AspNetCore.Components.Web;

namespace SharedComponents.Components;
public partial class DraggableDiv
{
    [Parameter, EditorRequired]
    public RenderFragment? ChildContent { get; set; }
    [Parameter] public double InitX { get; set; } = 10;
    [Parameter] public double InitY { get; set; } = 10;

    #region Variables
    private double startX;
    private double startY;
    private double offsetX;
    private double offsetY;
    #endregion

    #region Init Event Handlers
    protected override void OnInitialized()
    {
        offsetX = InitX;
        offsetY = InitY;
    }
    #endregion

    #region Event Handlers
    private void OnDragStart(DragEventArgs args)
    {
        startX = args.ClientX;
        startY = args.ClientY;
    }
    private void OnDragEnd(DragEventArgs args)
    {
        // For example, a start at (100, 50) and an end at (130, 40) move the offset from (10, 10)
        // to (40, 0).
        offsetX += args.ClientX - startX;
        offsetY += args.ClientY - startY;

    }
    #endregion
}
