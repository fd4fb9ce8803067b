/*
 * Global usings give every C# file in the project the component namespaces; the class itself
 * renders nothing.
 */
global using Microsoft.AspNetCore.Components;
global using Microsoft.AspNetCore.Components.Forms;
global using Microsoft.AspNetCore.Components.Routing;
namespace SharedComponents;
public class _Imports : ComponentBase
{
    protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
    {
    }
}
