using GALREVAN.NewsMng.Business.Models;

namespace GALREVAN.PortalModules.News.Models
{
	/// <summary>
	/// One page of found articles, with the search, the news categories and the paging.
	/// </summary>
	public record NewsResultViewModel(IEnumerable<ArticleResponseModel> Articles, int Total, NewSearchViewModel Search, List<CategoryResponseModel> Categories, int Page, int TotalPage);
}
