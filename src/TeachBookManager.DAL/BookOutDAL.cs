/*
 * Reads and writes book-out records through the Entity Framework context, opening a new context in
 * each method and disposing it before returning, so no tracked state is shared between calls.
 * Writes go to the BookOut set. Listing and counting read the BookOutList set with the same
 * keyword and book filters, so a count matches the pages it describes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TeachBookManagerModel;
using System.Data.Entity;

namespace TeachBookManagerDAL
{
    public class BookOutDAL
    {
        /// <summary>
        /// Returns the number of entries SaveChanges wrote, which is one for a single new row with
        /// no related changes.
        /// </summary>
        public int AddBookOut(BookOut bookout)
        {
            using (TeachBookManagerEntities ctx = new TeachBookManagerEntities())
            {
                ctx.BookOut.AddObject(bookout);
                return ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Expects a detached entity, such as one returned by GetBookOutInfo after its context is
        /// gone. Attaching it to a new context and marking it Modified makes SaveChanges write
        /// every column, so properties left unset overwrite the stored values.
        /// </summary>
        public int UpdateBookOut(BookOut bookout)
        {
            using (TeachBookManagerEntities ctx = new TeachBookManagerEntities())
            {
                ctx.BookOut.Attach(bookout);
                ctx.ObjectStateManager.ChangeObjectState(bookout, EntityState.Modified);
                return ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Looks the row up by key in this context, since DeleteObject needs an entity the context
        /// is tracking.
        /// </summary>
        public void DeleteBookOut(int id)
        {
            using (TeachBookManagerEntities ctx = new TeachBookManagerEntities())
            {
                BookOut bookout = ctx.BookOut.Where(item => item.id.Equals(id))
                       .FirstOrDefault();
                ctx.BookOut.DeleteObject(bookout);
                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Only the first row found for the given book id is removed; any other rows with that book
        /// id stay.
        /// </summary>
        public void DeleteBookOutBy(int bookid)
        {
            using (TeachBookManagerEntities ctx = new TeachBookManagerEntities())
            {
                BookOut bookout = ctx.BookOut.Where(item => item.bookid.Equals(bookid))
                       .FirstOrDefault();
                ctx.BookOut.DeleteObject(bookout);
                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// pageindex counts from 1: with pagesize 10 and pageindex 3, rows 21 to 30 in descending
        /// id order are returned. The descending order by id also gives Skip the sorted input it
        /// needs in LINQ to Entities.
        /// </summary>
        public List<BookOutList> GetBookOutList(int pagesize, int pageindex, string keyword, int bookid)
        {
            using (TeachBookManagerEntities ctx = new TeachBookManagerEntities())
            {
                // A bookid of zero or below drops the book filter, so records for every book whose
                // name matches the keyword are listed.
                if (bookid > 0)
                {
                    return ctx.BookOutList.Where(item => item.bookname.Contains(keyword) && item.bookid.Equals(bookid))
                        .OrderByDescending(item => item.id)
                        .Skip((pageindex - 1) * pagesize)
                        .Take(pagesize)
                        .ToList();
                }
                else
                {
                    return ctx.BookOutList.Where(item => item.bookname.Contains(keyword))
                        .OrderByDescending(item => item.id)
                        .Skip((pageindex - 1) * pagesize)
                        .Take(pagesize)
                        .ToList();
                }
            }
        }

        /// <summary>
        /// Applies the same filters as GetBookOutList, so the total can be used to work out its
        /// page count.
        /// </summary>
        public int GetBookOutCount(string keyword,int bookid)
        {
            using (TeachBookManagerEntities ctx = new TeachBookManagerEntities())
            {
                if (bookid > 0)
                {
                    return ctx.BookOutList.Where(item => item.bookname.Contains(keyword) && item.bookid.Equals(bookid))
                   .Count();
                }
                else
                {
                    return ctx.BookOutList.Where(item => item.bookname.Contains(keyword))
                   .Count();
                }
             
            }
        }

        /// <summary>
        /// Returns null when no row has this id; the entity comes back detached once the context is
        /// disposed.
        /// </summary>
        public BookOut GetBookOutInfo(int id)
        {
            using (TeachBookManagerEntities ctx = new TeachBookManagerEntities())
            {
                return ctx.BookOut.Where(item => item.id.Equals(id))
                    .FirstOrDefault();
            }
        }
    }
}
