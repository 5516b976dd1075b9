/*
 * Copying and cloning helpers. They copy writable public properties between objects by reflection
 * and clone ObservableCollection elements and Dictionary values through ICloneable. They also
 * clone through XML or JSON serialization round trips and copy ActionStateMachine instances with
 * the static AutoMapper API. The reflection copy with an explicit type and the ActionStateMachine
 * copies show a caught exception in an error message box through
 * ConsoleWindowVm.Instance.DialogService before rethrowing it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using AutoMapper;
using Newtonsoft.Json;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.Console.ViewModel.StateMachine;
namespace Zennenex.POS.Console.ViewModel.StateMachine
{
    public static class DeepClone
    {
        /// <summary>
        /// Copies every public, writable instance property visible on type from source to
        /// destination; values are assigned as they are, so reference-type properties end up shared
        /// rather than cloned.
        /// </summary>
        public static void GetCopyOfType<T>(this T t, Type type, object source, object destination)
        {

            try
            {
                foreach (var property in type.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).Where(f => f.CanWrite))

                { property.SetValue(destination, property.GetValue(source)); }

            }
            catch (Exception e)
            {
                // A failure, such as destination not being of type or a getter throwing, is shown
                // to the user before the exception propagates.
                var messageBox = new MessageBoxVm("خطا", e, TypeMessage.yes, KindMessage.Error);
                ConsoleWindowVm.Instance.DialogService.ShowDialog(messageBox);
                throw e;
            }


        }

        /// <summary>
        /// The copy is only as deep as each element's Clone; a null element throws
        /// NullReferenceException.
        /// </summary>
        public static ObservableCollection<T> Clone<T>(this ObservableCollection<T> listToClone) where T : ICloneable
        {
            return new ObservableCollection<T>(listToClone.Select(item => (T)item.Clone()));
        }
        /// <summary>
        /// Produces the same result as Clone by adding the cloned items one at a time.
        /// </summary>
        static ObservableCollection<T> DeepCopyObservableCollection<T>(ObservableCollection<T> list) where T : ICloneable
        {
            var result = new ObservableCollection<T>();
            foreach (var item in list)
            {
                result.Add((T)item.Clone());
            }
            return result;
        }


        /// <summary>
        /// The property list comes from source's runtime type, so destination must be of that type
        /// or derive from it; otherwise SetValue throws.
        /// </summary>
        public static void GetCopyOfType<T>(this T t, object source, object destination)
        {
            try
            {

                var properties = source.GetType().GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).Where(f => f.CanWrite);
                foreach (var property in properties)
                { property.SetValue(destination, property.GetValue(source)); }


            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Builds the closed ObservableCollection&lt;TItem&gt; type by reflection and returns a new
        /// empty instance of it.
        /// </summary>
        private static ObservableCollection<TItem> CreateList<TItem>()
        {
            return (ObservableCollection<TItem>)System.Activator.CreateInstance(GetGenericListType<TItem>());
        }


        public static object GetClone(object cloneThis)
        {
            object tempObject = null;
            // A null argument throws here, outside the try, instead of returning null.
            var objectType = cloneThis.GetType();
            try
            {
                // Only members and types that XmlSerializer can handle survive the round trip; any
                // failure in the try is swallowed and null is returned.
                var ser = new XmlSerializer(cloneThis.GetType());
                var stream = new MemoryStream();

                ser.Serialize(stream, cloneThis);
                stream.Flush();
                // The stream is rewound so that Deserialize reads from the start of what was just
                // written.
                stream.Position = 0;
                tempObject = ser.Deserialize(stream);
                return tempObject;
            }
            catch (Exception exception)
            {

            }

            return tempObject;

        }

        private static System.Type GetGenericListType<TItem>()
        {
            var itemType = typeof(TItem);

            Type[] typeArgs = { itemType};
            var genericType = typeof(ObservableCollection<>);

            return genericType.MakeGenericType(typeArgs);

        }

        public static T CloneJson<T>(this T source)
        {
            // Don't serialize a null object, simply return the default for that object
            if (Object.ReferenceEquals(source, null))
            {
                return default(T);
            }

            // The result is a new T holding only what Json.NET serializes and restores; for
            // example, non-public fields are not copied.
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(source));
        }

        public static Dictionary<TKey, TValue> CloneDictionaryCloningValues<TKey, TValue>(Dictionary<TKey, TValue> original) where TValue : ICloneable
        {
            // The original's comparer is reused so key lookups behave the same; keys are copied as
            // they are and only the values are cloned.
            Dictionary<TKey, TValue> ret = new Dictionary<TKey, TValue>(original.Count, original.Comparer);
            foreach (KeyValuePair<TKey, TValue> entry in original)
            {
                ret.Add(entry.Key, (TValue)entry.Value.Clone());
            }
            return ret;
        }

        public static Dictionary<ConsoleActionKind, ActionStateMachine> CloneInnerActionStateMachines(Dictionary<ConsoleActionKind, ActionStateMachine> source)
        {
           
            try
            {
                var output = new Dictionary<ConsoleActionKind, ActionStateMachine>();
                // An identity map from ActionStateMachine to itself is registered on each call, so
                // that Map below returns a new instance per entry.
                Mapper.CreateMap<ActionStateMachine, ActionStateMachine>(); // MemberList set to destination by default

                foreach (var item in source)
                {
                    var actionClone = new ActionStateMachine();
                    // Each key is kept, and its value becomes a new ActionStateMachine whose
                    // members AutoMapper copies from the source entry.
                    actionClone = Mapper.Map<ActionStateMachine>(item.Value);
                    output.Add(item.Key, actionClone);
                }

                return output;
            }
            catch (Exception e)
            {
                var messageBox = new MessageBoxVm("خطا", e, TypeMessage.yes, KindMessage.Error);
                ConsoleWindowVm.Instance.DialogService.ShowDialog(messageBox);
                throw e;
            }
        }
        /// <summary>
        /// Single-instance counterpart of the method above, with the same map registration and
        /// error reporting.
        /// </summary>
        public static ActionStateMachine CloneActionStateMachine(ActionStateMachine source)
        {
            try
            {
                var output = new ActionStateMachine();
                Mapper.CreateMap<ActionStateMachine, ActionStateMachine>(); // MemberList set to destination by default
                return Mapper.Map<ActionStateMachine>(source);
            }
            catch (Exception e)
            {
                var messageBox = new MessageBoxVm("خطا", e, TypeMessage.yes, KindMessage.Error);
                ConsoleWindowVm.Instance.DialogService.ShowDialog(messageBox);
                throw e;
            }
        }
    }

}
