/*
 * Exception raised for XML parse errors; it carries the failing position both in its message text
 * and in the Line and Column properties.
 */
using System;

namespace MiniXml
{
    internal class MiniXmlParserException : SystemException
    {
        private int line;

        private int column;

        public MiniXmlParserException(string msg, int line, int column) : base(string.Format("{0}. At ({1},{2})", msg, line, column))
        {
            this.line = line;
            this.column = column;
        }

        public int Line
        {
            get
            {
                return this.line;
            }
        }

        public int Column
        {
            get
            {
                return this.column;
            }
        }
    }
}
