using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

public class SearchNewsTests
{
	[Fact]
	public async Task KeywordFindsPublishedApprovedArticlesOnly()
	{
		using var factory = new WebApplicationFactory<Program>();
		var page = await factory.CreateClient().GetStringAsync("/?Keyword=harbour");
		Assert.Contains("Harbour bridge reopens", page);
		Assert.DoesNotContain("Harbour plan", page);
		Assert.DoesNotContain("Harbour festival", page);
		Assert.Contains("Found: 1<", page);
	}
}
