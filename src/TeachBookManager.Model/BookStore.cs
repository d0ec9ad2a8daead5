/*
 * A stocked book: its id and the name that keyword searches match.
 */
namespace TeachBookManagerModel
{
    public class BookStore
    {
        public int id { get; set; }
        public string bookname { get; set; }
    }
}
