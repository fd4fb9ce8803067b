using Microsoft.Extensions.FileProviders;
using SharedComponentsExample.Components;

// Hosts the SharedComponents library on one interactive server page.
var builder = WebApplication.CreateBuilder(args);
// Serves the library's and the framework's assets from the build under `dotnet run`, in any environment.
builder.WebHost.UseStaticWebAssets();
builder.Services.AddRazorComponents().AddInteractiveServerComponents();

var app = builder.Build();
app.UseStaticFiles(new StaticFileOptions
{
    // Bootstrap 5 as npm installs it beside the project.
    FileProvider = new PhysicalFileProvider(Path.Combine(builder.Environment.ContentRootPath, "node_modules", "bootstrap", "dist")),
    RequestPath = "/bootstrap"
});
app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>().AddInteractiveServerRenderMode();
app.Run();
