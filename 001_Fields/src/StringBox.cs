using System;
using System.Web.UI.WebControls;
using System.Xml;
using System.Xml.Schema;

namespace Fields
{
    /// <summary>
    /// Has no access modifier, so it is internal, but Assembly.GetTypes still returns it to the
    /// plugin scan.
    /// </summary>
    class StringBox : TextBox, IField
    {
        public bool isValid()
        {
            throw new NotImplementedException();
        }

        public XmlSchemaComplexType TypeSchema
        {
            get { throw new NotImplementedException(); }
        }

        public XmlNode Value
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public string StyleProperties
        {
            get { throw new NotImplementedException(); }
        }
    }
}
