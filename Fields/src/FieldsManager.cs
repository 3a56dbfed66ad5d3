/*
 * Discovers field types in plugin DLLs under the application's plugins folder and indexes their
 * attributed public methods as constraints, predicates and operations. FieldTypes runs the scan on
 * first use, but the per-type lookups read the dictionaries directly, so they fail until a scan
 * has run. GetInstance builds fields by constructing each registered type and matching schema type
 * names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Xml.Schema;
using System.Xml;

namespace Fields
{
    public static class FieldsManager
    {
         private const string PLUGIN_DIR = "plugins";
         private static List<Type> _fieldTypes;
         private static Dictionary<Type, List<MethodInfo>> constraints = null;
         private static Dictionary<Type, List<MethodInfo>> predicates = null;
         private static Dictionary<Type, List<MethodInfo>> operations = null;

         public static List<Type> FieldTypes
         {
             get {
                 // Loads on first read; a later explicit loadTypes call rebuilds everything.
                 if (_fieldTypes == null) loadTypes();
                 return _fieldTypes;
             }
         }

         public static void loadTypes()
         {
             // All four collections are replaced, so lists handed out by an earlier scan stop
             // reflecting the registry.
             _fieldTypes = new List<Type>();
             constraints = new Dictionary<Type, List<MethodInfo>>();
             predicates = new Dictionary<Type, List<MethodInfo>>();
             operations = new Dictionary<Type, List<MethodInfo>>();

             // Directory.GetFiles throws if the plugins folder does not exist.
             foreach ( string file in Directory.GetFiles( Path.Combine( AppDomain.CurrentDomain.BaseDirectory, PLUGIN_DIR ), "*.dll" ) )
             {
                 Assembly _asm = Assembly.LoadFrom( file );
                 foreach ( Type type in _asm.GetTypes() )
                 {
                     // The interface is matched by its name, not by a type reference.
                     if ( type.GetInterface( "IField" ) != null)
                     {
                         _fieldTypes.Add( type );
                         // Every registered type gets all three lists, possibly empty, so lookups
                         // for it always find a key.
                         constraints.Add( type, new List<MethodInfo>() );
                         predicates.Add( type, new List<MethodInfo>() );
                         operations.Add( type, new List<MethodInfo>() );

                         foreach (MethodInfo mi in type.GetMethods())
                         {
                             foreach (Object attrib in mi.GetCustomAttributes(true))
                             {
                                 // Each attribute is tested on its own, so a method with several
                                 // of these attributes joins each matching list.
                                 if (attrib is Constraint)
                                 {
                                     constraints[type].Add( mi );
                                 }
                                 if( attrib is Predicate)
                                 {
                                     predicates[type].Add( mi );
                                 }
                                 else if( attrib is Operation)
                                 {
                                     operations[type].Add( mi );
                                 }
                             }

                         }

                     }
                 }
             }
         }

         public static MethodInfo getOperation(Type fieldType, string operationName, List<Type> paramTypes)
         {
             // Returns the first operation whose name matches and whose parameter types equal
             // paramTypes exactly and in order, else null; a method taking (int, string) is not
             // found by (string, int) or (long, string). An unregistered fieldType throws
             // KeyNotFoundException.
             return operations[fieldType].Find( mi => mi.Name == operationName
                 && mi.GetParameters().Select( p => p.ParameterType ).SequenceEqual( paramTypes ) );
         }

         public static MethodInfo getPredicate(Type fieldType, string predicateName, List<Type> paramTypes)
         {
             // Same exact-signature search as getOperation, over the predicate methods.
             return predicates[fieldType].Find( mi => mi.Name == predicateName
                 && mi.GetParameters().Select( p => p.ParameterType ).SequenceEqual( paramTypes ) );
         }

        public static List<MethodInfo> GetPredicates(Type t)
        {
            // Returns the registry's own list, so changes to it alter later predicate lookups.
            return predicates[t];
        }

         /// <summary>
         /// The field type named by the type attribute of an element declaration, such as
         /// &lt;xs:element name="age" type="IntBox"/&gt;.
         /// </summary>
         public static Type getTypes(XmlNode node)
         {
             XmlAttribute type = node.Attributes["type"];
             // Matches the simple class name only, so type="IntBox" picks the first registered
             // type named IntBox in any namespace; a missing attribute or unknown name gives null.
             return type == null ? null : FieldTypes.Find( t => t.Name == type.Value );
         }

         public static IField getInstance(Type t)
         {
             // Activator.CreateInstance needs a public parameterless constructor here.
             return (IField)Activator.CreateInstance( t );
         }

         /// <summary>
         /// A field of the type that the element declares, holding an empty element of its name.
         /// </summary>
         public static IField GetInstance(XmlSchema schema, XmlSchemaElement elm)
         {
             // A throwaway instance of each registered type is built until one whose TypeSchema
             // name equals the element's type name, namespaces ignored.
             foreach ( Type t in FieldTypes )
             {
                 IField field = getInstance( t );
                 if ( field.TypeSchema.Name == elm.SchemaTypeName.Name )
                 {
                     // The placeholder belongs to a new document, and setting Value copies its
                     // empty text into the field.
                     field.Value = new XmlDocument().CreateElement( elm.Name );
                     return field;
                 }
             }
             return null;
         }

         public static IField GetInstance(XmlSchema nodeSchema, XmlNode datum)
         {
             // Only top-level schema items are searched, and the first element declaration named
             // like the datum is used.
             foreach ( XmlSchemaObject item in nodeSchema.Items )
             {
                 XmlSchemaElement elm = item as XmlSchemaElement;
                 if ( elm != null && elm.Name == datum.Name )
                 {
                     IField field = GetInstance( nodeSchema, elm );
                     // Swaps the placeholder for the caller's node, so for IntBox and StringBox
                     // later Value reads write the field's text into that node.
                     if ( field != null ) field.Value = datum;
                     return field;
                 }
             }
             return null;
         }


        public static List<MethodInfo> GetOperations(Type t)
        {
            return operations[t];
        }

        public static List<MethodInfo> GetConstraints(Type t)
        {
            return constraints[t];
        }
    }
}
