/*
 * Holds a Curator and a list of Book objects behind plain get/set pairs, with no checks on what is
 * stored.
 */
using System.Collections.Generic;
using App.Models;
using QYxbdomqPBNGQXrftB;

namespace App.Library
{
    class BookLibrary
    {
        private Curator m_Manager;

        public Curator GetManager()
        {
            return m_Manager;
        }

        public void SetManager(Curator c)
        {
            m_Manager = c;
        }

        /// <summary>
        /// Null until SetBooks runs; GetBooks hands back this same list, so callers' edits change
        /// the library's contents.
        /// </summary>
        List<Book> m_Books;

        public List<Book> GetBooks()
        {
            return m_Books;
        }

        public void SetBooks(List<Book> c)
        {
            m_Books = c;
        }
    }
}
