// Stand-in for the news management services (GALREVAN.NewsMng.Business), which can't be had here:
// it answers the queries on each application's articles and categories, read from a JSON file.
using System.Text.Json;
using GALREVAN.NewsMng.Business.Models;

namespace GALREVAN.NewsMng.Business
{
	public interface IArticleService
	{
		Task<PagedResult<ArticleResponseModel>> GetAllAsync(Guid applicationId, ArticleQueryModel filter);
		Task<int> GetCountAsync(Guid applicationId, ArticleQueryModel filter);
	}

	public interface ICategoryService
	{
		Task<PagedResult<CategoryResponseModel>> GetAllAsync(Guid applicationId, CategoryQueryModel filter);
	}

	public class NewsData
	{
		public List<ArticleResponseModel> Articles { get; set; } = new();
		public List<CategoryResponseModel> Categories { get; set; } = new();
	}

	public class JsonNewsService : IArticleService, ICategoryService
	{
		private readonly string _file;
		public JsonNewsService(string file)
		{
			_file = file;
		}

		private NewsData Load(Guid applicationId)
		{
			var applications = JsonSerializer.Deserialize<Dictionary<Guid, NewsData>>(File.ReadAllText(_file));
			return applications.GetValueOrDefault(applicationId, new NewsData());
		}

		public Task<PagedResult<ArticleResponseModel>> GetAllAsync(Guid applicationId, ArticleQueryModel filter)
		{
			var found = Load(applicationId).Articles.Where(a => a.StatusObj == filter.StatusObj).ToList();
			return Task.FromResult(new PagedResult<ArticleResponseModel> { Content = found.Take(filter.PageSize).ToList(), TotalRecords = found.Count });
		}

		public async Task<int> GetCountAsync(Guid applicationId, ArticleQueryModel filter)
		{
			return (await GetAllAsync(applicationId, filter)).TotalRecords;
		}

		public Task<PagedResult<CategoryResponseModel>> GetAllAsync(Guid applicationId, CategoryQueryModel filter)
		{
			var found = Load(applicationId).Categories.Where(c => c.Type == filter.Type).ToList();
			return Task.FromResult(new PagedResult<CategoryResponseModel> { Content = found });
		}
	}
}
