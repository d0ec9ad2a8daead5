/*
 * xUnit tests for the two DAL classes. xUnit builds a new instance for each test, so the
 * constructor rebuilds the SQLite file from TeachBookManager.sql every time. The helpers stock and
 * hand out books and return the ids they are given. Each fact then checks updates, deletes,
 * keyword and book filters, paging and newest-first order.
 */
using System.Data.Common;
using System.IO;
using System.Linq;
using TeachBookManagerDAL;
using TeachBookManagerModel;
using Xunit;

public class DALTests
{
    BookStoreDAL store = new BookStoreDAL();
    BookOutDAL outs = new BookOutDAL();

    public DALTests()
    {
        // File.Delete does nothing when the file is missing, so the first run works too. Deleting
        // first means each test starts with only what the script creates.
        File.Delete("TeachBookManager.db");
        using (DbConnection connection = DbProviderFactories.GetFactory("Mono.Data.Sqlite").CreateConnection())
        {
            connection.ConnectionString = "Data Source=TeachBookManager.db";
            connection.Open();
            DbCommand command = connection.CreateCommand();
            command.CommandText = File.ReadAllText("TeachBookManager.sql");
            command.ExecuteNonQuery();
        }
    }

    int Stock(string bookname)
    {
        BookStore book = new BookStore { bookname = bookname };
        store.AddBookStore(book);
        // The id is read back from the object, so this relies on AddBookStore filling it in.
        return book.id;
    }

    int HandOut(int bookid)
    {
        BookOut record = new BookOut { bookid = bookid };
        outs.AddBookOut(record);
        return record.id;
    }

    [Fact]
    public void KeepsBookStore()
    {
        int id = Stock("Algebra");
        store.UpdateBookStore(new BookStore { id = id, bookname = "Geometry" });
        Assert.Equal("Geometry", store.GetBookStoreInfo(id).bookname);
        store.DeleteBookStore(id);
        Assert.Null(store.GetBookStoreInfo(id));
    }

    [Fact]
    public void BrowsesStoreByKeywordNewestFirst()
    {
        Stock("Algebra I");
        Stock("Biology");
        Stock("Algebra II");
        // Two names match Algebra. Newest first, they are Algebra II and then Algebra I, so page 2
        // with one row per page holds only Algebra I.
        Assert.Equal("Algebra I", store.GetBookStoreList(1, 2, "Algebra").Single().bookname);
        Assert.Equal(2, store.GetBookStoreCount("Algebra"));
    }

    [Fact]
    public void KeepsBooksOut()
    {
        int algebra = Stock("Algebra"), biology = Stock("Biology");
        int id = HandOut(algebra), other = HandOut(biology);
        outs.UpdateBookOut(new BookOut { id = id, bookid = biology });
        Assert.Equal(biology, outs.GetBookOutInfo(id).bookid);
        outs.DeleteBookOut(id);
        Assert.Null(outs.GetBookOutInfo(id));
        id = HandOut(algebra);
        // This is expected to remove hand-outs by book id, so the Biology hand-out, other, must
        // remain.
        outs.DeleteBookOutBy(algebra);
        Assert.Null(outs.GetBookOutInfo(id));
        Assert.NotNull(outs.GetBookOutInfo(other));
    }

    [Fact]
    public void BrowsesBooksOutByKeywordAndBook()
    {
        int algebra = Stock("Algebra"), biology = Stock("Biology");
        int first = HandOut(algebra), second = HandOut(biology);
        HandOut(algebra);
        // Alg matches both Algebra hand-outs. Newest first, page 2 of size 1 holds only first.
        Assert.Equal(first, outs.GetBookOutList(1, 2, "Alg", 0).Single().id);
        Assert.Equal(second, outs.GetBookOutList(9, 1, "", biology).Single().id);
        Assert.Equal(2, outs.GetBookOutCount("Alg", 0));
        Assert.Equal(2, outs.GetBookOutCount("", algebra));
    }
}
