// Stand-in for the news management back end's models.
namespace GALREVAN.Framework.Entities.Enums
{
	public enum StatusEnum
	{
		Approve,
		Draft,
	}

	public enum ContentTypeEnum
	{
		News = 1,
		Video,
	}
}

namespace GALREVAN.NewsMng.Business.Models
{
	using GALREVAN.Framework.Entities.Enums;

	public class ArticleQueryModel
	{
		public int PageSize { get; set; }
		public StatusEnum StatusObj { get; set; }
	}

	public class CategoryQueryModel
	{
		public string Type { get; set; }
	}

	public class ArticleResponseModel
	{
		public string Title { get; set; }
		public bool IsPublish { get; set; }
		public DateTime PublishOnDate { get; set; }
		public ContentTypeEnum ContentTypeObj { get; set; }
		public string MainCategoryAlias { get; set; }
		public StatusEnum StatusObj { get; set; }
	}

	public class CategoryResponseModel
	{
		public string Name { get; set; }
		public string Alias { get; set; }
		public string Type { get; set; }
	}

	public class PagedResult<T>
	{
		public List<T> Content { get; set; }
		public int TotalRecords { get; set; }
	}
}
