using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Replay.ServiceHost.Implementation.Resources;

namespace Replay.ServiceHost.Implementation.Configuration
{
    internal static class DeepCopyExtension
    {
        /// <summary>
        /// Makes a deep copy of an object.
        /// </summary>
        /// <typeparam name="T">Type of an input.</typeparam>
        /// <param name="input">Input parameter to be deep copied.</param>
        /// <returns>The deep copy of the input parameter 'input'.</returns>
        /// <remarks>
        /// For a value types this is a no-op.
        /// Only exact same type as a template type can be passed to a function.
        /// </remarks>
        public static T DeepCopy<T>(this T input)
        {
            // A null input gives default(T).
            if(input == null)
            {
                return default(T);
            }

            var type = input.GetType();
            if(type.IsValueType)
            {
                // No need to carry on; for value types a shallow copy is always a deep copy.
                return input;
            }

            // An ICloneable is copied with its own Clone, so how deep the copy goes depends on
            // that type.
            var cloneableInput = input as ICloneable;

            if(cloneableInput != null)
            {
                return (T)cloneableInput.Clone();
            }
            
            // Only the top-level type is checked here. A non-serializable field type makes
            // Serialize throw instead.
            if (!type.IsSerializable)
            {
                throw new ArgumentException(ServiceHostImplementationLocalization.UnfortunatelyOnlySerializableTypesCanBeDeepCopiedExceptionString, "input");
            }

            var formatter = new BinaryFormatter();
            T result;

            using (Stream stream = new MemoryStream())
            {
                formatter.Serialize(stream, input);
                // The stream is rewound so Deserialize reads from the start of what was written.
                stream.Seek(0, SeekOrigin.Begin);

                result = (T)formatter.Deserialize(stream);
            }

            return result;
        }

        /// <summary>
        /// Makes a deep copy of an object and given that runtime type of an object matches type of a template parameter object
        /// is cast to the template parameter type.
        /// </summary>
        /// <typeparam name="T">Type of an output object.</typeparam>
        /// <param name="input">Input object.</param>
        /// <returns>The deep copy of the input object with runtime type as T.</returns>
        /// <exception cref="ArgumentException">If runtime type of input is different from T.</exception>
        public static T DeepCopyAs<T>(this object input)
        {
            try
            {
                // A failed cast is reported as ArgumentException instead of InvalidCastException.
                return DeepCopy((T)input);
            }
            catch (InvalidCastException)
            {
                throw new ArgumentException(ServiceHostImplementationLocalization.TheRuntimeTypeOfTheArgumentMustMatchTheTemplateArgumentExceptionString);
            }
        }
    }
}
