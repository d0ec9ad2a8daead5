/*
 * A hand-out record: its own id and the book's id.
 */
namespace TeachBookManagerModel
{
    public class BookOut
    {
        public int id { get; set; }
        public int bookid { get; set; }
    }
}
