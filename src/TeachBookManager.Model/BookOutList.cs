/*
 * A hand-out row that also carries the book name for listings.
 */
namespace TeachBookManagerModel
{
    public class BookOutList
    {
        public int id { get; set; }
        public int bookid { get; set; }
        public string bookname { get; set; }
    }
}
