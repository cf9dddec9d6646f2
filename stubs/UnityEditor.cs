// Stand-in for the Unity editor: not Unity, only the members that this project calls. Inspector plays
// the inspector window: it draws an object's fields through the drawers registered for their
// attributes, and GUI.Button answers true for the button that the user clicked.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace UnityEditor {
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CustomPropertyDrawer : Attribute {
        internal Type type;
        public CustomPropertyDrawer(Type type) {
            this.type = type;
        }
    }
    public class PropertyDrawer {
        public FieldInfo fieldInfo { get; internal set; }
        public virtual void OnGUI(Rect position, SerializedProperty property, GUIContent label) {
        }
    }
    public class SerializedObject {
        public UnityEngine.Object targetObject { get; internal set; }
    }
    public class SerializedProperty {
        public SerializedObject serializedObject { get; internal set; }
    }

    public static class Inspector {
        /// <summary>
        /// Draws target's public fields once, with the user's click on the button named clicked.
        /// </summary>
        public static void Draw(UnityEngine.Object target, string clicked) {
            GUI.clicked = clicked;
            float y = 0;
            foreach (FieldInfo f in target.GetType().GetFields()) {
                object a = f.GetCustomAttributes(typeof(PropertyAttribute), true).FirstOrDefault();
                Type drawer = a == null ? null : target.GetType().Assembly.GetTypes().FirstOrDefault(t =>
                    t.GetCustomAttributes(typeof(CustomPropertyDrawer), false).Any(c => ((CustomPropertyDrawer)c).type == a.GetType()));
                if (drawer != null) {
                    PropertyDrawer d = (PropertyDrawer)Activator.CreateInstance(drawer);
                    d.fieldInfo = f;
                    d.OnGUI(new Rect(0, y, 300, 18), new SerializedProperty { serializedObject = new SerializedObject { targetObject = target } }, new GUIContent());
                }
                y += 18;
            }
            GUI.clicked = null;
        }
    }
}
