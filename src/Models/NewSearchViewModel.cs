/*
 * Carries the search form's query values, and the result handed to the view: matching articles,
 * their total, the search echoed back, categories and page numbers.
 */
using GALREVAN.NewsMng.Business.Models;

namespace GALREVAN.PortalModules.News.Models
{
	public class NewSearchViewModel
	{
		public int Page { get; set; }
		public string Keyword { get; set; }
		public string Time { get; set; }
		public string ArticleType { get; set; }
		public string Category { get; set; }
	}

	public record NewsResultViewModel(IEnumerable<ArticleResponseModel> Articles, int Total, NewSearchViewModel Search, List<CategoryResponseModel> Categories, int Page, int TotalPage);
}
