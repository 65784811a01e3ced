/*
 * Renders a news search results page. It loads up to 1000 approved articles and the categories of
 * one type for the application id in configuration. It keeps the published articles, newest first,
 * and narrows them in memory by keyword, time range, content type and category. It then shows ten
 * per page. filterDate supplies the time-range step, and each filter that runs replaces the
 * displayed total with the narrowed count.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using GALREVAN.NewsMng.Business;
using GALREVAN.PortalModules.News.Models;
using System.Net;

namespace GALREVAN.PortalModules.News.Components
{
	public class SearchNewsComponent : ViewComponent
	{
		private readonly IConfiguration _configuration;
		private readonly IArticleService _articleService;
		private readonly ICategoryService _categoryService;
		public SearchNewsComponent(IConfiguration configuration, IArticleService article, ICategoryService categoryService)
		{
			_configuration = configuration;
			_articleService = article;
			_categoryService = categoryService;
		}

		public async Task<IViewComponentResult> InvokeAsync(NewSearchViewModel model)
		{
			// Guid.Parse throws if the setting is missing or is not a valid GUID.
			var APP_ID = Guid.Parse(_configuration["ApiSettings:ApplicationId"]);
			var filter = new NewsMng.Business.Models.ArticleQueryModel()
			{
				PageSize = 1000,
				StatusObj = Framework.Entities.Enums.StatusEnum.Approve,
			};
			var filterCategory = new NewsMng.Business.Models.CategoryQueryModel()
			{
				Type = Helper.NewsConstantVariable.NewCategory,
			};
			var result = _articleService.GetAllAsync(APP_ID, filter).Result;
			// A page of zero or below is treated as page 1.
			var page = model.Page > 1 ? model.Page : 1;
			var content = result.Content.Where(m => m.IsPublish == true).OrderByDescending(m => m.PublishOnDate).ToList();
			var resultCategory = _categoryService.GetAllAsync(APP_ID, filterCategory).Result;
			var contentsCount = _articleService.GetCountAsync(APP_ID, filter).Result;
			foreach (var item in content)
			{
				// Titles are HTML-decoded before the keyword filter, so the search compares
				// against decoded text rather than entities.
				item.Title = WebUtility.HtmlDecode(item.Title);
			}

			if (!string.IsNullOrEmpty(model.Keyword))
			{
				// This is a case-insensitive substring match on the title only.
				content = content.Where(a => (a.Title.ToLower().Contains(model.Keyword.ToLower()))).ToList();
                contentsCount = content.Count();
            }
			if (!string.IsNullOrEmpty(model.Time))
			{
				content = filterDate(model.Time, content);
				contentsCount = content.Count();
			}
			if (!string.IsNullOrEmpty(model.ArticleType) && model.ArticleType != "0")
			{
				// int.Parse throws on non-numeric input, and "0" is excluded above, so it acts as
				// "any type".
				int contentObjType = int.Parse(model.ArticleType);
				content = content.Where(a => (int)a.ContentTypeObj == contentObjType).ToList();
				contentsCount = content.Count();
			}
			if (!string.IsNullOrEmpty(model.Category))
			{
				// A category matches when the given text appears anywhere within
				// MainCategoryAlias.
				content = content.Where(a => (a.MainCategoryAlias.Contains(model.Category))).ToList();
				contentsCount = content.Count();
			}
			// This is ceiling division by ten: 25 articles give (25+9)/10 = 3 pages, and none
			// gives 0.
			var totalPage = (content.Count() + 9) / 10;
			int skipCount = 0;
			if (page > 1)
			{
				// For example, page 3 skips 20 and shows articles 21 to 30.
				skipCount = (page - 1) * 10;
			}
			var pageContent = content.Skip(skipCount).Take(10);
			var viewModel = new NewsResultViewModel(pageContent, contentsCount, model, resultCategory.Content, page, totalPage);
			var view = "~/Views/PortalModules/SearchNews/SearchNews.cshtml";
			return View(view, viewModel);
		}

		/// <summary>
		/// Values "1" to "4" keep articles from the current day, week, month or year, and any other
		/// value returns the list unchanged.
		/// </summary>
		public List<NewsMng.Business.Models.ArticleResponseModel> filterDate(string value, List<NewsMng.Business.Models.ArticleResponseModel> articles)
		{
			var today = DateTime.Today.Date;
			switch (value)
			{
				case "1":
					var startOfDay = today;
					// Each range ends one tick before the next boundary, so the inclusive upper
					// bound excludes the following period.
					var endOfDay = today.AddDays(1).AddTicks(-1);
					articles = articles.Where(a => a.PublishOnDate >= startOfDay && a.PublishOnDate <= endOfDay).ToList();
					break;
				case "2":
					// DayOfWeek counts Sunday as 0, so weeks start on Sunday; on a Wednesday this
					// steps back three days.
					var startOfWeek = today.AddDays(-(int)today.DayOfWeek);
					var endOfWeek = startOfWeek.AddDays(7).AddTicks(-1);
					articles = articles.Where(a => a.PublishOnDate >= startOfWeek && a.PublishOnDate <= endOfWeek).ToList();
					break;
				case "3":
					var startOfMonth = new DateTime(today.Year, today.Month, 1);
					var endOfMonth = startOfMonth.AddMonths(1).AddTicks(-1);
					articles = articles.Where(a => a.PublishOnDate >= startOfMonth && a.PublishOnDate <= endOfMonth).ToList();
					break;
				case "4":
					var startOfYear = new DateTime(today.Year, 1, 1);
					var endOfYear = new DateTime(today.Year, 12, 31).AddDays(1).AddTicks(-1);
					articles = articles.Where(a => a.PublishOnDate >= startOfYear && a.PublishOnDate <= endOfYear).ToList();
					break;
			}
			return articles;
		}
	}
}
