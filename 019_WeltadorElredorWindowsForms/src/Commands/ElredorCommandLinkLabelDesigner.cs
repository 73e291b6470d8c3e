/*
 * Gives the forms designer two hooks for writing commands to code. CommandEventSourceConverter
 * lets an event source be written as a constructor call that takes its event name.
 * CommandSerializer first has the serializer registered for ElredorCommand's base type produce the
 * command's usual code. It then appends one statement for each notifier in InquireNotifiers,
 * attaching the command's OnInquireEventFired handler to that notifier's event on its source
 * component.
 */
using System;
using System.ComponentModel.Design;
using Weltador.Elredor.Windows.Forms.Commands;
using System.ComponentModel;
using System.Reflection;
using System.ComponentModel.Design.Serialization;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Globalization;
using Weltador.Elredor.Windows.Forms;
namespace Weltador.Elredor.Windows.Forms.Commands
{
    internal class CommandEventSourceConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext? context, Type? destinationType)
        {
            // Reporting InstanceDescriptor as a target is what lets the code generator ask
            // ConvertTo for a constructor-based description instead of using the expandable-object
            // default.
            if (destinationType == typeof(InstanceDescriptor))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object? ConvertTo(ITypeDescriptorContext? context, CultureInfo? culture,
                object? value, Type? destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor) &&
                value is ElredorCommandEventSource)
            {
                ElredorCommandEventSource? fces = (ElredorCommandEventSource)value;
                // The single-string constructor is looked up by reflection; if none is found, the
                // value falls through to the base conversion.
                ConstructorInfo? ci = typeof(ElredorCommandEventSource).GetConstructor(
                    new Type[] { typeof(string) });
                if (ci != null)
                {
                    // The false flag marks the descriptor as incomplete, so the serializer still
                    // writes the remaining properties after the constructor call.
                    return new InstanceDescriptor(ci, new object[] {
                        fces.EventName
                    }, false);
                }
            }
            return base.ConvertTo(context, culture, value, destinationType!);
        }
    }

    internal class CommandSerializer : CodeDomSerializer
    {
        public override object? Deserialize(IDesignerSerializationManager? manager,
                object? codeObject)
        {
            // Deserialization is handed entirely to the serializer for the base type; nothing here
            // reverses the attach statements that Serialize appends.
            CodeDomSerializer serializer =
                (CodeDomSerializer)manager!.GetSerializer(typeof(ElredorCommand).BaseType!,
                typeof(CodeDomSerializer));
            return serializer.Deserialize(manager, codeObject!);
        }

        public override object? Serialize(IDesignerSerializationManager? manager,
                object? value)
        {
            CodeDomSerializer serializer =
                (CodeDomSerializer)manager!.GetSerializer(typeof(ElredorCommand).BaseType!,
                typeof(CodeDomSerializer));
            object? codeObject = serializer.Serialize(manager, value!);
            // Attach statements are appended only when the base serializer returns a statement
            // collection; any other result is returned unchanged.
            CodeStatementCollection? statements = codeObject as CodeStatementCollection;
            if (statements != null)
            {
                ElredorCommand? cmd = value as ElredorCommand;
                CodeExpression? commandExpression = null;
                if (cmd != null)
                {
                    CodeExpression? ourExpression = GetExpression(manager, cmd);
                    foreach (ElredorCommandEventSource event_source in cmd.InquireNotifiers)
                    {
                        // GetExpression yields null when the manager has no expression for the
                        // source component, and that notifier is then skipped.
                        CodeExpression? realSourceExpression = GetExpression(manager,
                            event_source.SourceComponent!);
                        Type eventType;
                        // A notifier without an explicit EventType is wired with a plain
                        // EventHandler delegate.
                        if (event_source.EventType == null)
                            eventType = typeof(EventHandler);
                        else
                            eventType = event_source.EventType;
                        commandExpression = new CodeDelegateCreateExpression(
                            new CodeTypeReference(eventType), ourExpression,
                            "OnInquireEventFired");
                        if (realSourceExpression != null && commandExpression != null)
                        {
                            // For example, a notifier with EventName "Click" on textBox1 produces
                            // code equivalent to textBox1.Click += new
                            // EventHandler(this.command1.OnInquireEventFired).
                            CodeAttachEventStatement cs = new CodeAttachEventStatement(
                                realSourceExpression, event_source.EventName, commandExpression);
                            statements.Add(cs);
                        }
                    }
                }
            }
            return codeObject;
        }
    }
}
