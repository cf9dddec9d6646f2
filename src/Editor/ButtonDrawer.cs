using UnityEngine;
using UnityEditor;

/// <summary>
/// Draws one button for each ButtonAttribute on the field, side by side. A click calls the method
/// named by its Function on the inspected object, with its Parameters.
/// </summary>
[CustomPropertyDrawer(typeof(ButtonAttribute))]
public class ButtonDrawer : PropertyDrawer {
    public override void OnGUI(Rect position, SerializedProperty property, GUIContent label) {
        object[] buttons = fieldInfo.GetCustomAttributes(typeof(ButtonAttribute), true);
        float w = position.width / buttons.Length;
        for (int i = 0; i < buttons.Length; i++) {
            ButtonAttribute btn = (ButtonAttribute)buttons[i];
            if (GUI.Button(new Rect(position.x + w * i, position.y, w, position.height), btn.Name)) {
                Object target = property.serializedObject.targetObject;
                target.GetType().GetMethod(btn.Function, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).Invoke(target, btn.Parameters);
            }
        }
    }
}
