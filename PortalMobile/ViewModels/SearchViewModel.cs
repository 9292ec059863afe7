namespace PortalMobile.ViewModels
{
    /// <summary>
    /// The search results: a list of articles like SimpleArticlesList's.
    /// </summary>
    public class SearchViewModel : SimpleArticlesListViewModel
    {
    }
}
