/*
 * Stocks two books, hands out the first, then prints the store count, the hand-out count and the
 * first page of up to 10 rows of each, using an empty keyword and, for hand-outs, book filter 0.
 */
using System;
using TeachBookManagerDAL;
using TeachBookManagerModel;

class Program
{
    static void Main()
    {
        BookStoreDAL store = new BookStoreDAL();
        BookOutDAL outs = new BookOutDAL();
        BookStore algebra = new BookStore { bookname = "Algebra" };
        store.AddBookStore(algebra);
        store.AddBookStore(new BookStore { bookname = "Biology" });
        outs.AddBookOut(new BookOut { bookid = algebra.id });
        Console.WriteLine("Store: " + store.GetBookStoreCount(""));
        foreach (BookStore book in store.GetBookStoreList(10, 1, ""))
            Console.WriteLine(book.id + " " + book.bookname);
        Console.WriteLine("Out: " + outs.GetBookOutCount("", 0));
        foreach (BookOutList row in outs.GetBookOutList(10, 1, "", 0))
            Console.WriteLine(row.id + " " + row.bookname);
    }
}
