/*
 * Defines a serializable article record whose properties map camelCase JSON keys through
 * DataMember names.
 */
using System.Runtime.Serialization;
using Xamarin.Forms.Internals;

namespace PortalMobile.Models
{
    /// <summary>
    /// Preserve stops the Xamarin linker from stripping members that are only reached through
    /// serialization.
    /// </summary>
    [Preserve(AllMembers = true)]
    [DataContract]
    public class Article
    {
        [DataMember(Name = "articleTitle")]
        public string ArticleTitle { get; set; }
        [DataMember(Name = "publishedDate")]
        public string PublishedDate { get; set; }
        [DataMember(Name = "documentSize")]
        public string DocumentSize { get; set; }
        [DataMember(Name = "articleId")]
        public int ArticleId { get; set; }


    }
}
