/*
 * Checks the news search: one test fetches the root page through the app and its configured data
 * file, and the rest write articles to a temporary JSON file and call SearchNewsComponent
 * directly, reducing its model to titles in order plus a "page of total" marker.
 */
using System.Text.Json;
using GALREVAN.Framework.Entities.Enums;
using GALREVAN.NewsMng.Business;
using GALREVAN.NewsMng.Business.Models;
using GALREVAN.PortalModules.News.Components;
using GALREVAN.PortalModules.News.Models;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Xunit;

public class SearchNewsTests
{
	[Fact]
	public async Task KeywordFindsPublishedApprovedArticlesOnly()
	{
		using var factory = new WebApplicationFactory<Program>();
		var page = await factory.CreateClient().GetStringAsync("/?Keyword=harbour");
		Assert.Contains("Harbour reopens", page);
		Assert.DoesNotContain("Harbour plan", page);
		Assert.DoesNotContain("Harbour fair", page);
		// The "<" pins the count to exactly 1, so "Found: 12<" would fail.
		Assert.Contains("Found: 1<", page);
	}

	static ArticleResponseModel Article(DateTime date, string title = "", int type = 1, string category = "")
	{
		return new() { Title = title, IsPublish = true, PublishOnDate = date, ContentTypeObj = (ContentTypeEnum)type, MainCategoryAlias = category };
	}

	static async Task<List<string>> Search(NewSearchViewModel model, params ArticleResponseModel[] articles)
	{
		var file = Path.GetTempFileName();
		File.WriteAllText(file, JsonSerializer.Serialize(new Dictionary<Guid, NewsData> { [Guid.Empty] = new([.. articles], []) }));
		// Guid.Empty matches the key written above, so lookups by this id find the articles.
		var configuration = new ConfigurationBuilder().AddInMemoryCollection([new("ApiSettings:ApplicationId", $"{Guid.Empty}")]).Build();
		var service = new JsonNewsService(file);
		var found = (NewsResultViewModel)((Microsoft.AspNetCore.Mvc.ViewComponents.ViewViewComponentResult)await new SearchNewsComponent(configuration, service, service).InvokeAsync(model)).ViewData.Model;
		return found.Articles.Select(a => a.Title).Append($"{found.Page} of {found.TotalPage}").ToList();
	}

	[Theory, InlineData("1"), InlineData("2"), InlineData("3"), InlineData("4"), InlineData("5")]
	public async Task TimeKeepsItsRangeOnly(string time)
	{
		var today = DateTime.Today;
		// DayOfWeek counts from Sunday as 0, so weeks start on Sunday; on a Wednesday that is
		// three days back.
		var start = time switch { "1" => today, "2" => today.AddDays(-(int)today.DayOfWeek), "3" => today.AddDays(1 - today.Day), _ => today.AddDays(1 - today.DayOfYear) };
		var end = time switch { "1" => start.AddDays(1), "2" => start.AddDays(7), "3" => start.AddMonths(1), _ => start.AddYears(1) };
		var found = await Search(new() { Time = time }, Article(start, "in"), Article(end.AddTicks(-1), "in"), Article(start.AddTicks(-1)), Article(end));
		// Time 5 expects all four articles kept, newest first: end, the last tick, start, then the
		// tick before start.
		Assert.Equal(time == "5" ? ",in,in,,1 of 1" : "in,in,1 of 1", string.Join(",", found));
	}

	[Fact]
	public async Task PagesHoldTenNewestFirst()
	{
		var articles = Enumerable.Range(1, 12).Reverse().Select(i => Article(DateTime.Today.AddDays(-i), $"A{i}")).ToArray();
		// Newest first puts A1 to A10 on page 1 and A11, A12 on page 2.
		Assert.Equal(["A11", "A12", "2 of 2"], await Search(new() { Page = 2 }, articles));
		// Page 0 is expected to act as page 1: index 10 is the marker after ten titles.
		Assert.Equal("1 of 2", (await Search(new() { Page = 0 }, articles))[10]);
		// A page past the end gives no titles but keeps the requested page number.
		Assert.Equal(["3 of 2"], await Search(new() { Page = 3 }, articles));
	}

	[Fact]
	public async Task FiltersMatchTypeCategoryAndDecodedKeyword()
	{
		var articles = new[] { Article(DateTime.Today, "A &amp; B", 1, "world-news"), Article(DateTime.Today, "Vote", 2) };
		Assert.Equal(3, (await Search(new() { ArticleType = "0" }, articles)).Count);
		Assert.Equal(["Vote", "1 of 1"], await Search(new() { ArticleType = "2" }, articles));
		// Category "world" is expected to match the alias "world-news", and the title comes back
		// decoded.
		Assert.Equal(["A & B", "1 of 1"], await Search(new() { Category = "world" }, articles));
		Assert.Equal(["A & B", "1 of 1"], await Search(new() { Keyword = "a & b" }, articles));
	}
}
