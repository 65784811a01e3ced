namespace GALREVAN.PortalModules.News.Models
{
	/// <summary>
	/// What a reader searches for, bound from the query string.
	/// </summary>
	public class NewSearchViewModel
	{
		public int Page { get; set; }
		public string Keyword { get; set; }
		public string Time { get; set; }
		public string ArticleType { get; set; }
		public string Category { get; set; }
	}
}
