using System;


namespace Renritia.Document {
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    [System.Xml.Serialization.XmlRoot(Namespace="", IsNullable=false)]
    public class Parameters {
        
        private Field[] elementField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElement("Field", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Field[] Field {
            get {
                return this.elementField;
            }
            set {
                this.elementField = value;
            }
        }
    }
}
