using System;

namespace personalplaner.common.mvvm.mediator
{
    /// <summary>
    /// Marks a method that receives the mediator message named Message. ParameterType names the
    /// type of the method's one parameter; a method without parameter receives messages sent
    /// without argument.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MediatorMessageSinkAttribute : Attribute
    {
        public MediatorMessageSinkAttribute(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }

        public Type ParameterType { get; set; }
    }
}
