/*
 * Tests FieldsManager: the scan of the plugins folder for field types and their Constraint,
 * Predicate and Operation methods, lookups of those methods by name and parameter types, and
 * fields built from data elements or schema declarations. The static constructor puts both
 * assemblies in the folder and loads the types once before any test runs. Celsius and Kelvin add
 * marked methods to IntBox for the scan to find.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Web.UI.WebControls;
using Fields;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The bodies return fixed values, because the tests only find these methods through their
    /// attributes and never call them.
    /// </summary>
    public class Celsius : IntBox
    {
        [Constraint("not below absolute zero")]
        public bool AboveAbsoluteZero() { return true; }

        [Predicate("warmer than")]
        public virtual bool Warmer(int degrees) { return true; }

        [Operation("adds degrees")]
        public int Add(int degrees, Celsius other) { return degrees; }
    }

    /// <summary>
    /// Kelvin overrides Warmer without an attribute, yet the tests expect the scan to report it as
    /// Kelvin's one predicate and still to find the inherited AboveAbsoluteZero.
    /// </summary>
    public class Kelvin : Celsius
    {
        public override bool Warmer(int degrees) { return false; }
    }

    public class FieldsTests
    {
        static FieldsTests()
        {
            string plugins = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "plugins");
            Directory.CreateDirectory(plugins);
            // Copies the assembly holding IField and the one holding these test classes,
            // overwriting older copies, so the scan sees StringBox as well as Celsius and Kelvin.
            foreach (Type t in new[] { typeof(IField), typeof(Celsius) })
                File.Copy(t.Assembly.Location, Path.Combine(plugins, Path.GetFileName(t.Assembly.Location)), true);
            // Must follow the copies, or the scan would miss the files just written.
            FieldsManager.loadTypes();
        }

        /// <summary>
        /// The temperature declaration names a type that no loaded class has, so the tests can
        /// expect null for it.
        /// </summary>
        private static readonly XmlSchema schema = XmlSchema.Read(new StringReader(
            "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'>"
            + "<xs:element name='age' type='IntBox'/><xs:element name='name' type='StringBox'/>"
            + "<xs:element name='temperature' type='Unknown'/></xs:schema>"), null);

        private static XmlNode Datum(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            return document.DocumentElement;
        }

        [Fact]
        public void ScanFindsFieldTypesAndTheirMarkedMethods()
        {
            Assert.Contains(FieldsManager.FieldTypes, t => t.Name == "StringBox");
            // The found types must include these three, though they may include more.
            Assert.Subset(new HashSet<Type>(FieldsManager.FieldTypes), new HashSet<Type> { typeof(IntBox), typeof(Celsius), typeof(Kelvin) });
            // Celsius's marked methods must not be reported for its base class IntBox.
            Assert.Empty(FieldsManager.GetConstraints(typeof(IntBox)));
            Assert.Equal("AboveAbsoluteZero", Assert.Single(FieldsManager.GetConstraints(typeof(Kelvin))).Name);
            Assert.Equal(typeof(Kelvin), Assert.Single(FieldsManager.GetPredicates(typeof(Kelvin))).DeclaringType);
            Assert.Equal("Add", Assert.Single(FieldsManager.GetOperations(typeof(Celsius))).Name);
        }

        [Fact]
        public void MethodLookUpsMatchNameAndParameterTypes()
        {
            Assert.Equal(typeof(Kelvin), FieldsManager.getPredicate(typeof(Kelvin), "Warmer", new List<Type> { typeof(int) }).DeclaringType);
            // Warmer takes an int, so asking for a string parameter finds nothing.
            Assert.Null(FieldsManager.getPredicate(typeof(Celsius), "Warmer", new List<Type> { typeof(string) }));
            Assert.NotNull(FieldsManager.getOperation(typeof(Celsius), "Add", new List<Type> { typeof(int), typeof(Celsius) }));
            // Parameter order counts: the same types swapped find no method.
            Assert.Null(FieldsManager.getOperation(typeof(Celsius), "Add", new List<Type> { typeof(Celsius), typeof(int) }));
        }

        [Fact]
        public void FieldFromDatumHoldsIt()
        {
            IField age = FieldsManager.GetInstance(schema, Datum("<age>42</age>"));
            Assert.IsType<IntBox>(age);
            Assert.True(age.isValid());
            Assert.Equal("<age>42</age>", age.Value.OuterXml);
            // Both an undeclared element and one whose declared type is unknown give no field.
            Assert.Null(FieldsManager.GetInstance(schema, Datum("<height>2</height>")));
            Assert.Null(FieldsManager.GetInstance(schema, Datum("<temperature>2</temperature>")));
        }

        [Fact]
        public void FieldFromDeclarationGivesItsValueUnderTheElementName()
        {
            // Items[1] is the name declaration; a field built from a declaration starts with no
            // text, so it is invalid until Text is set.
            IField name = FieldsManager.GetInstance(schema, (XmlSchemaElement)schema.Items[1]);
            Assert.Equal("StringBox", name.TypeSchema.Name);
            Assert.False(name.isValid());
            ((TextBox)name).Text = "Ada";
            // The value wraps the text in an element named after the declaration.
            Assert.Equal("<name>Ada</name>", name.Value.OuterXml);
        }

        [Fact]
        public void FieldsAreInvalidOnTextTheyDoNotTake()
        {
            IField age = FieldsManager.GetInstance(schema, Datum("<age>forty</age>"));
            Assert.False(age.isValid());
            Assert.Null(age.Value);
            // Empty text is expected to make the field invalid.
            Assert.False(FieldsManager.GetInstance(schema, Datum("<name></name>")).isValid());
        }

        [Fact]
        public void GetTypesReadsTheTypeAttribute()
        {
            // Reads the type attribute of a declaration element and expects the loaded Type, or
            // null when none matches.
            Assert.Equal(typeof(IntBox), FieldsManager.getTypes(Datum("<element name='age' type='IntBox'/>")));
            Assert.Null(FieldsManager.getTypes(Datum("<element name='temperature' type='Unknown'/>")));
        }
    }
}
