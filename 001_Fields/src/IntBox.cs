using System;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Xml.Schema;
using System.Xml;

namespace Fields
{
    /// <summary>
    /// IField members are implemented explicitly, so they can be reached only through an IField
    /// reference; StyleProperties is also public on the class.
    /// </summary>
    public class IntBox : TextBox, IField 
    {
        bool IField.isValid()
        {
            throw new NotImplementedException();
        }

        XmlSchemaComplexType IField.TypeSchema
        {
            get { throw new NotImplementedException(); }
        }

        XmlNode IField.Value
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public string StyleProperties
        {
            get { throw new NotImplementedException(); }
        }
    }
}
