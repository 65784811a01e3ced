// Stand-in for the news management back end's services: it answers from a JSON file.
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

	public record NewsData(List<ArticleResponseModel> Articles, List<CategoryResponseModel> Categories);

	public class JsonNewsService(string file) : IArticleService, ICategoryService
	{
		private NewsData Load(Guid applicationId)
		{
			return JsonSerializer.Deserialize<Dictionary<Guid, NewsData>>(File.ReadAllText(file)).GetValueOrDefault(applicationId, new([], []));
		}

		public async Task<PagedResult<ArticleResponseModel>> GetAllAsync(Guid applicationId, ArticleQueryModel filter)
		{
			var found = Load(applicationId).Articles.Where(a => a.StatusObj == filter.StatusObj).ToList();
			return new() { Content = found.Take(filter.PageSize).ToList(), TotalRecords = found.Count };
		}

		public async Task<int> GetCountAsync(Guid applicationId, ArticleQueryModel filter)
		{
			return (await GetAllAsync(applicationId, filter)).TotalRecords;
		}

		public async Task<PagedResult<CategoryResponseModel>> GetAllAsync(Guid applicationId, CategoryQueryModel filter)
		{
			return new() { Content = Load(applicationId).Categories.Where(c => c.Type == filter.Type).ToList() };
		}
	}
}
