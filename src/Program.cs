/*
 * Starts an MVC app whose root path binds the query string to NewSearchViewModel and renders
 * SearchNewsComponent, reading news from the JSON file named by the NewsDataFile setting.
 */
using GALREVAN.NewsMng.Business;
using GALREVAN.PortalModules.News.Components;
using GALREVAN.PortalModules.News.Models;
using Microsoft.AspNetCore.Mvc;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddMvc();
var news = new JsonNewsService(Path.Combine(builder.Environment.ContentRootPath, builder.Configuration["NewsDataFile"]));
// One instance backs both interfaces, so articles and categories are read from the same file.
builder.Services.AddSingleton<IArticleService>(news).AddSingleton<ICategoryService>(news);
var app = builder.Build();
app.MapControllers();
app.Run();

public class SearchController : Controller
{
	[HttpGet("/")]
	public IActionResult Index(NewSearchViewModel model)
	{
		return ViewComponent(typeof(SearchNewsComponent), new { model });
	}
}
