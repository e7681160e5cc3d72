/*
 * Starts the web app, serving the Site.Pages.App component tree as Razor components with
 * antiforgery checks on.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddRazorComponents();

var app = builder.Build();
app.UseAntiforgery();
app.MapRazorComponents<Site.Pages.App>();
app.Run();
