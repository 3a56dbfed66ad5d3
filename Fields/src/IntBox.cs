/*
 * Integer field built on a text box: its schema names a type IntBox with int content, the Value
 * setter keeps the given node and shows its text, and the getter writes the text back into that
 * node. Most members are explicit implementations, reached only through IField.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Xml.Schema;
using System.Xml;

namespace Fields
{
    public class IntBox : TextBox, IField 
    {
        private XmlNode node;

        bool IField.isValid()
        {
            int number;
            // Needs a node from Value and text that parses as an int: "42" passes, "4.2" and an
            // empty box fail.
            return node != null && int.TryParse(Text, out number);
        }

        XmlSchemaComplexType IField.TypeSchema
        {
            get
            {
                XmlSchemaSimpleContentExtension content = new XmlSchemaSimpleContentExtension();
                content.BaseTypeName = new XmlQualifiedName("int", XmlSchema.Namespace);
                XmlSchemaComplexType type = new XmlSchemaComplexType();
                type.Name = "IntBox";
                type.ContentModel = new XmlSchemaSimpleContent();
                type.ContentModel.Content = content;
                return type;
            }
        }

        XmlNode IField.Value
        {
            get
            {
                if (!((IField)this).isValid()) return null;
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
            get { return "text-align"; }
        }
    }
}
