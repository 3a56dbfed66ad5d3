/*
 * String field on a text box, following the IntBox pattern with public members: the schema names
 * StringBox with string content, and Value moves text between the box and the node it was given.
 */
using System;
using System.Web.UI.WebControls;
using System.Xml;
using System.Xml.Schema;

namespace Fields
{
    class StringBox : TextBox, IField
    {
        private XmlNode node;

        public bool isValid()
        {
            // Any non-empty text counts, so a single space is valid but an empty box is not, and
            // nothing is valid before Value is set.
            return node != null && Text.Length > 0;
        }

        public XmlSchemaComplexType TypeSchema
        {
            get
            {
                XmlSchemaSimpleContentExtension content = new XmlSchemaSimpleContentExtension();
                content.BaseTypeName = new XmlQualifiedName("string", XmlSchema.Namespace);
                XmlSchemaComplexType type = new XmlSchemaComplexType();
                type.Name = "StringBox";
                type.ContentModel = new XmlSchemaSimpleContent();
                type.ContentModel.Content = content;
                return type;
            }
        }

        public XmlNode Value
        {
            get
            {
                if (!isValid()) return null;
                node.InnerText = Text;
                return node;
            }
            set
            {
                node = value;
                Text = value.InnerText;
            }
        }

        public string StyleProperties
        {
            get { return "width"; }
        }
    }
}
