using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace BpmnUtils.Xml {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlInclude(typeof(tTask))]
    [System.Xml.Serialization.XmlInclude(typeof(tUserTask))]
    [System.Xml.Serialization.XmlInclude(typeof(tServiceTask))]
    [System.Xml.Serialization.XmlInclude(typeof(tSendTask))]
    [System.Xml.Serialization.XmlInclude(typeof(tScriptTask))]
    [System.Xml.Serialization.XmlInclude(typeof(tReceiveTask))]
    [System.Xml.Serialization.XmlInclude(typeof(tManualTask))]
    [System.Xml.Serialization.XmlInclude(typeof(tBusinessRuleTask))]
    [System.Xml.Serialization.XmlInclude(typeof(tSubProcess))]
    [System.Xml.Serialization.XmlInclude(typeof(tTransaction))]
    [System.Xml.Serialization.XmlInclude(typeof(tAdHocSubProcess))]
    [System.Xml.Serialization.XmlInclude(typeof(tCallActivity))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.omg.org/spec/BPMN/20100524/MODEL")]
    [System.Xml.Serialization.XmlRootAttribute("activity", Namespace="http://www.omg.org/spec/BPMN/20100524/MODEL", IsNullable=false)]
    public abstract class tActivity : tFlowNode {
        
        private tInputOutputSpecification ioSpecificationField;
        
        private tProperty[] propertyField;
        
        private tDataInputAssociation[] dataInputAssociationField;
        
        private tDataOutputAssociation[] dataOutputAssociationField;
        
        private tResourceRole[] itemsField;
        
        private tLoopCharacteristics itemField;
        
        private bool isForCompensationField;
        
        private string startQuantityField;
        
        private string completionQuantityField;
        
        private string defaultField;
        
        public tActivity() {
            this.isForCompensationField = false;
            this.startQuantityField = "1";
            this.completionQuantityField = "1";
        }
        
        public tInputOutputSpecification ioSpecification {
            get {
                return this.ioSpecificationField;
            }
            set {
                this.ioSpecificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("property")]
        public tProperty[] property {
            get {
                return this.propertyField;
            }
            set {
                this.propertyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dataInputAssociation")]
        public tDataInputAssociation[] dataInputAssociation {
            get {
                return this.dataInputAssociationField;
            }
            set {
                this.dataInputAssociationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dataOutputAssociation")]
        public tDataOutputAssociation[] dataOutputAssociation {
            get {
                return this.dataOutputAssociationField;
            }
            set {
                this.dataOutputAssociationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("performer", typeof(tPerformer))]
        [System.Xml.Serialization.XmlElementAttribute("resourceRole", typeof(tResourceRole))]
        public tResourceRole[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("loopCharacteristics", typeof(tLoopCharacteristics))]
        [System.Xml.Serialization.XmlElementAttribute("multiInstanceLoopCharacteristics", typeof(tMultiInstanceLoopCharacteristics))]
        [System.Xml.Serialization.XmlElementAttribute("standardLoopCharacteristics", typeof(tStandardLoopCharacteristics))]
        public tLoopCharacteristics Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool isForCompensation {
            get {
                return this.isForCompensationField;
            }
            set {
                this.isForCompensationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        [System.ComponentModel.DefaultValueAttribute("1")]
        public string startQuantity {
            get {
                return this.startQuantityField;
            }
            set {
                this.startQuantityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        [System.ComponentModel.DefaultValueAttribute("1")]
        public string completionQuantity {
            get {
                return this.completionQuantityField;
            }
            set {
                this.completionQuantityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string @default {
            get {
                return this.defaultField;
            }
            set {
                this.defaultField = value;
            }
        }
    }
}
