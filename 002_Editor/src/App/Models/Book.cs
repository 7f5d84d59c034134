/*
 * Defines a book with title, author and ISBN strings, each stored exactly as given, without
 * validation.
 */
namespace App.Models
{
    class Book
    {
        private string m_Title;
        private string m_Author;
        public string Title
        {
            get { return m_Title; }
            set { m_Title = value; }
        }
        /// <summary>
        /// Author and ISBN use getter and setter methods, while Title is a property.
        /// </summary>
        private string m_Isbn;
        public string GetAuthor() { return m_Author; }
        public void SetAuthor(string c) { m_Author = c; }
        public string GetIsbn() { return m_Isbn; }
        public void SetIsbn(string c) { m_Isbn = c; }
    }
}
