/*
 * Adds, edits, removes, pages and counts BookStore records through the Entity Framework context.
 * Each method opens and disposes its own context, so no tracked state outlives a call. Listing and
 * counting share the book-name keyword filter, so a caller can page with one and size the pager
 * with the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TeachBookManagerModel;
using System.Data.Entity;

namespace TeachBookManagerDAL
{
    public class BookStoreDAL
    {
        public int AddBookStore(BookStore bookstore)
        {
            using (TeachBookManagerEntities ctx = new TeachBookManagerEntities())
            {
                ctx.BookStore.AddObject(bookstore);
                return ctx.SaveChanges();
            }
        }

        /// <summary>
        /// The entity is attached and marked Modified, so all of its columns are written, not only
        /// the changed ones.
        /// </summary>
        public int UpdateBookStore(BookStore bookstore)
        {
            using(TeachBookManagerEntities ctx=new TeachBookManagerEntities())
            {
                ctx.BookStore.Attach(bookstore);
                ctx.ObjectStateManager.ChangeObjectState(bookstore, EntityState.Modified);
                return ctx.SaveChanges();
            }
        }

        public void DeleteBookStore(int id)
        {
            using (TeachBookManagerEntities ctx = new TeachBookManagerEntities())
            {
                BookStore bookstore = ctx.BookStore.Where(item => item.id.Equals(id))
                    .FirstOrDefault();
                ctx.BookStore.DeleteObject(bookstore);
                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// With pagesize 20 and pageindex 2, the first 20 rows by descending id are skipped and the
        /// next 20 are returned.
        /// </summary>
        public List<BookStore> GetBookStoreList(int pagesize, int pageindex, string keyword)
        {
            using (TeachBookManagerEntities ctx = new TeachBookManagerEntities())
            {
                return ctx.BookStore.Where(item => item.bookname.Contains(keyword))
                    .OrderByDescending(item => item.id)
                    .Skip((pageindex - 1) * pagesize)
                    .Take(pagesize)
                    .ToList();
            }
        }

        public int GetBookStoreCount(string keyword)
        {
            using (TeachBookManagerEntities ctx = new TeachBookManagerEntities())
            {

                return ctx.BookStore.Count(item => item.bookname.Contains(keyword));
            }
        }

        /// <summary>
        /// Returns null when no row matches; the result is detached and can be passed to
        /// UpdateBookStore.
        /// </summary>
        public BookStore GetBookStoreInfo(int id)
        {
            using (TeachBookManagerEntities ctx = new TeachBookManagerEntities())
            {
                return ctx.BookStore.Where(item => item.id.Equals(id))
                    .FirstOrDefault();
            }
        }
    }
}
