/*
 * Extension methods that search the WPF element tree below an object for elements of a given type.
 * FindVisualChild walks the visual tree and returns the first match, or null. FindVisualChildren
 * lazily yields every match through GetChildObjects. GetChildObjects uses the logical tree for
 * framework and content elements and the visual tree otherwise, so the two searches can reach
 * different elements.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace personalplaner.common.extensions {
    public static class DependencyObjectExtensions {
        public static T FindVisualChild<T>(this DependencyObject depObj) where T : DependencyObject {
            if (depObj != null) {
                // Depth-first, pre-order: a child is tested before its own descendants and before
                // later siblings. So the first match along the earliest branch wins, not the
                // shallowest one.
                for (var i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++) {
                    var child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T) {
                        return (T)child;
                    }

                    var childOfChild = FindVisualChild<T>(child);
                    if (childOfChild != null) {
                        return childOfChild;
                    }
                }
            }

            // Reached when nothing matches or depObj is null.
            return default(T);
        }

        public static IEnumerable<T> FindVisualChildren<T>(this DependencyObject source) where T : DependencyObject {
            // Runs only when enumerated; a null source yields nothing because GetChildObjects
            // stops at null.
            foreach (var child in source.GetChildObjects()) {
                if (child != null && child is T) {
                    yield return (T)child;
                }

                // Also descends into matching children, so nested matches follow their parent.
                foreach (var grandChild in child.FindVisualChildren<T>()) {
                    yield return grandChild;
                }
            }
        }

        public static IEnumerable<DependencyObject> GetChildObjects(this DependencyObject parent) {
            if (parent == null) yield break;

            // Logical children that are not DependencyObjects, such as plain string content, are
            // skipped.
            if (parent is System.Windows.ContentElement || parent is System.Windows.FrameworkElement) {
                foreach (var child in System.Windows.LogicalTreeHelper.GetChildren(parent)) {
                    var childDepObject = child as DependencyObject;
                    if (childDepObject != null) yield return childDepObject;
                }
            }
            else {
                var count = System.Windows.Media.VisualTreeHelper.GetChildrenCount(parent);
                for (var i = 0; i < count; i++) {
                    yield return System.Windows.Media.VisualTreeHelper.GetChild(parent, i);
                }
            }
        }
    }
}
