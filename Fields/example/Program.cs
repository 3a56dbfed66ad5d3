/*
 * Reads the schema and data named on the command line, prints each field type FieldsManager
 * reports with the names of its constraint, predicate and operation methods, then builds a field
 * from the schema for each child of the data's root and prints its class, validity and value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using Fields;

namespace Example
{
    /// <summary>
    /// Lists the field types in the plugins folder, then the field of each child of the data's root.
    /// Usage: Example.exe schema.xsd data.xml
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            XmlSchema schema = XmlSchema.Read(XmlReader.Create(args[0]), null);
            XmlDocument data = new XmlDocument();
            data.Load(args[1]);
            foreach (Type t in FieldsManager.FieldTypes)
                Console.WriteLine("{0}: constraints [{1}], predicates [{2}], operations [{3}]", t.Name,
                    Names(FieldsManager.GetConstraints(t)), Names(FieldsManager.GetPredicates(t)), Names(FieldsManager.GetOperations(t)));
            // "*" selects element children only, so text, comments and whitespace between elements
            // produce no field.
            foreach (XmlNode datum in data.DocumentElement.SelectNodes("*"))
            {
                IField field = FieldsManager.GetInstance(schema, datum);
                // Value is read only when valid, since an invalid field's Value is null (see the
                // tests).
                Console.WriteLine("{0}: {1}, valid: {2}, value: {3}", datum.Name, field.GetType().Name,
                    field.isValid(), field.isValid() ? field.Value.OuterXml : "");
            }
        }

        /// <summary>
        /// Gives an empty string for an empty list.
        /// </summary>
        static string Names(List<MethodInfo> methods)
        {
            return string.Join(", ", methods.Select(m => m.Name));
        }
    }
}
