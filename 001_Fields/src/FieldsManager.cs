using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Xml.Schema;
using System.Xml;

namespace Fields
{
    public static class FieldsManager
    {
         private const string PLUGIN_DIR = @"\plugins";
         private static List<Type> _fieldTypes;
         private static Dictionary<Type, List<MethodInfo>> constraints = null;
         private static Dictionary<Type, List<MethodInfo>> predicates = null;
         private static Dictionary<Type, List<MethodInfo>> operations = null;

         public static List<Type> FieldTypes
         {
             get {
                 // The first read triggers the plugin scan; later reads return the same list until
                 // loadTypes runs again.
                 if (_fieldTypes == null) loadTypes();
                 return _fieldTypes;
             }
         }

         /// <summary>
         /// Each call replaces the type list and lookup tables, so types registered by an earlier
         /// scan are dropped and rediscovered.
         /// </summary>
         public static void loadTypes()
         {
             _fieldTypes = new List<Type>();
             predicates = new Dictionary<Type, List<MethodInfo>>();
             operations = new Dictionary<Type, List<MethodInfo>>();

             // A rooted path with no drive resolves to the plugins folder at the root of the
             // current drive, not the application folder.
             foreach ( string file in Directory.GetFiles( PLUGIN_DIR, "*.dll" ) )
             {
                 // LoadFrom runs once per scan for every DLL, and GetTypes throws if any type in
                 // the assembly cannot be loaded.
                 Assembly _asm = Assembly.LoadFrom( file );
                 foreach ( Type type in _asm.GetTypes() )
                 {
                     // Matches by simple name only, so any implemented interface called IField
                     // qualifies, whatever its namespace.
                     if ( type.GetInterface( "IField" ) != null)
                     {
                         _fieldTypes.Add( type );

                         // GetMethods returns public methods only, including inherited ones, so
                         // non-public methods are never examined.
                         MethodInfo[] theMethods = type.GetMethods();
                         foreach (MethodInfo mi in theMethods)
                         {
                             // Passing false skips attributes declared on overridden base methods.
                             Object[] attribs = mi.GetCustomAttributes(false);
                             foreach (Object attrib in attribs)
                             {
                                 if (attrib is Constraint)
                                 {
                                     
                                 }
                                 if( attrib is Predicate)
                                 {
                                     
                                 }
                                 else if( attrib is Operation)
                                 {
                                     
                                 }
                             }

                         }

                     }
                 }
             }
         }

         public static MethodInfo getOperation(Type fieldType, string operationName, List<Type> paramTypes)
         {
             return null;
         }

         public static MethodInfo getPredicate(Type fieldType, string predicateName, List<Type> paramTypes)
         {
             return null;
         }

        /// <summary>
        /// loadTypes must have run first, and a type with no entry makes the indexer throw
        /// KeyNotFoundException.
        /// </summary>
        public static List<MethodInfo> GetPredicates(Type t)
        {
            return predicates[t];
        }

         public static Type getTypes(XmlNode node)
         {
             return null;
         }

         public static IField getInstance(Type t)
         {
             return null;
         }

         public static IField GetInstance(XmlSchema schema, XmlSchemaElement elm)
         {
             return null;
         }

         public static IField GetInstance(XmlSchema nodeSchema, XmlNode datum)
         {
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
