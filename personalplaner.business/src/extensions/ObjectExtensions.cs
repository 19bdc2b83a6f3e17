/*
 * Reflection helpers that copy or compare objects property by property. Each method first gathers
 * the readable and writable public properties of one type. It then walks the matching properties
 * of the other type and pairs each one by name with the gathered list. Clone and CopyTo write the
 * source values into the target. IsEqual stops at the first differing value and writes its name to
 * Trace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Reflection;

namespace personalplaner.business.extensions
{
    public static class ObjectExtensions
    {

        /// <summary>
        /// Makes a new T through its parameterless constructor and copies values shallowly, so
        /// reference-typed property values are shared by source and clone.
        /// </summary>
        public static T Clone<T>(this T objFrom) where T : class, new()
        {
            if (objFrom == null)
            {
                return null;
            }
            T objTo = new T();

            Type typeTo = objTo.GetType();

            Type typeFrom = objFrom.GetType();
            List<PropertyInfo> listTo = new List<PropertyInfo>();
            foreach (PropertyInfo pi2 in typeTo.GetProperties())
            {
                // IsNew and IsNull are excluded, as are read-only, write-only and indexed
                // properties, so they keep whatever the constructor set.
                if ((pi2.Name != "IsNew") && (pi2.Name != "IsNull") && (pi2.CanRead && pi2.CanWrite))
                {
                    if (pi2.GetIndexParameters().Length == 0)
                    {
                        listTo.Add(pi2);
                    }
                }
            }
            foreach (PropertyInfo pi1 in typeFrom.GetProperties())
            {
                if ((pi1.Name != "IsNew") && (pi1.Name != "IsNull") && (pi1.CanRead && pi1.CanWrite))
                {
                    if (pi1.GetIndexParameters().Length == 0)
                    {
                        object objValue = pi1.GetValue(objFrom, null);
                        PropertyInfo piTo = listTo.Where(pi => pi.Name == pi1.Name).FirstOrDefault();
                        // Setters run as values are copied, so change notifications or other
                        // setter side effects fire during the copy.
                        piTo.SetValue(objTo, objValue, null);
                    }
                }
            }
            return objTo;
        }


        /// <summary>
        /// Copies into an existing object instead of creating one. It returns false, with nothing
        /// copied, when the run-time type names differ. Only the simple Name is compared, so
        /// same-named types in different namespaces pass.
        /// </summary>
        public static bool CopyTo<T>(this object objFrom, object objTo) where T : class, new()
        {
            Type typeFrom = objFrom.GetType();
            Type typeTo = objTo.GetType();
            if (typeFrom.Name != typeTo.Name)
            {
                return false;
            }
            List<PropertyInfo> listTo = new List<PropertyInfo>();
            foreach (PropertyInfo pi2 in typeTo.GetProperties())
            {
                // Unlike Clone, this list does not exclude IsNew or IsNull.
                if (pi2.CanRead && pi2.CanWrite)
                {
                    listTo.Add(pi2);
                }
            }
            foreach (PropertyInfo pi1 in typeFrom.GetProperties())
            {
                if (pi1.CanRead && pi1.CanWrite)
                {
                    object objValue = pi1.GetValue(objFrom, null);
                    PropertyInfo piTo = listTo.Where(pi => pi.Name == pi1.Name).FirstOrDefault();
                    piTo.SetValue(objTo, objValue, null);
                }
            }
            return true;
        }


        /// <summary>
        /// Returns true when every readable and writable property of objOriginal equals the
        /// same-named property of objCopy. It returns false for a null copy, a type-name mismatch
        /// or the first differing value.
        /// </summary>
        public static bool IsEqual<T>(this object objOriginal, object objCopy) where T : class
        {
            if (objCopy == null)
            {
                return false;
            }

            Type typeOriginal = objOriginal.GetType();
            Type typeCopy = objCopy.GetType();
            if (typeOriginal.Name != typeCopy.Name)
            {
                return false;
            }

            List<PropertyInfo> listTo = new List<PropertyInfo>();
            foreach (PropertyInfo pi2 in typeCopy.GetProperties())
            {
                if (pi2.CanRead && pi2.CanWrite)
                {
                    listTo.Add(pi2);
                }
            }
            foreach (PropertyInfo pi1 in typeOriginal.GetProperties())
            {
                if (pi1.CanRead && pi1.CanWrite)
                {
                    object objOriginalValue = pi1.GetValue(objOriginal, null);
                    PropertyInfo piCopy = listTo.Where(pi => pi.Name == pi1.Name).FirstOrDefault();
                    object objCopyValue = piCopy.GetValue(objCopy, null);

                    // Two nulls count as equal. A null against a value is a difference and is
                    // traced with the text NULL for the missing side.
                    if ((objOriginalValue == null) || (objCopyValue == null))
                    {
                        if (objOriginalValue == objCopyValue)
                        {
                            continue;
                        }
                        else
                        {
                            string sOValue = "NULL";
                            string sCValue = "NULL";
                            if(objOriginalValue != null)
                            {
                                sOValue = objOriginalValue.ToString();
                            }
                            if(objCopyValue != null)
                            {
                                sCValue = objCopyValue.ToString();
                            }
                            // The trace line has the form "!ObjectExt.IsEqual Type.Property
                            // (original/copy)".
                            Trace.WriteLine("!ObjectExt.IsEqual " + typeOriginal.Name + "." + pi1.Name + " (" + sOValue  + "/" + sCValue + ")");
                            return false;
                        }
                    }

                    // Values are compared with Equals, so a reference-typed property matches only
                    // when its type overrides Equals or both objects hold the same instance.
                    if (!objOriginalValue.Equals(objCopyValue))
                    {
                        Trace.WriteLine("!ObjectExt.IsEqual " + typeOriginal.Name + "." + pi1.Name + " (" + objOriginalValue.ToString()  + "/" + objCopyValue.ToString()+ ")");
                        return false;
                    }
                }
            }
            return true;
        }

    }
}
