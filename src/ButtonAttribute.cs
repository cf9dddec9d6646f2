/*
 * Field attribute, allowed several times per field, that stores a method name, a display label and
 * argument values, as Encry uses it over _save.
 */
using UnityEngine;

[System.AttributeUsage(System.AttributeTargets.Field, Inherited = true, AllowMultiple = true)]
public sealed class ButtonAttribute : PropertyAttribute {
    public string Function { get; private set; }
    public string Name { get; private set; }
    public object[] Parameters { get; private set; }

    public ButtonAttribute(string function, string name, params object[] parameters) {
        Function = function;
        Name = name;
        Parameters = parameters;
    }
}
