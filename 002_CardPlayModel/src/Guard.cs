/*
 * Static precondition checks that throw when a check fails. Against and IsEqual throw an exception
 * type chosen by the caller, built by reflection around the message. The type checks always throw
 * InvalidOperationException.
 */
using System;

namespace CardPlay.Model {
    public static class Guard {
        public static void Against<TException>(bool assertion, string message)
            where TException : Exception {
            // The assertion describes the bad case: true means throw.
            if (assertion)
                Throw<TException>(message);
        }

        public static void Against<TException>(Func<bool> assertion, string message)
            where TException : Exception {
            // The delegate is run only here, once, so a costly check is deferred until the guard
            // is called.
            if (assertion())
                Throw<TException>(message);
        }

        public static void InheritsFrom<TBase>(object instance, string message)
            where TBase : Type {
            InheritsFrom<TBase>(instance.GetType(), message);
        }

        public static void InheritsFrom<TBase>(Type type, string message) {
            // Only the direct base type is compared, so for C deriving from B deriving from A,
            // checking C against A throws.
            if (type.BaseType != typeof(TBase))
                throw new InvalidOperationException(message);
        }

        public static void Implements<TInterface>(object instance, string message) {
            Implements<TInterface>(instance.GetType(), message);
        }

        public static void Implements<TInterface>(Type type, string message) {
            // IsAssignableFrom also accepts the type itself and any type derived from an
            // implementer.
            if (!typeof(TInterface).IsAssignableFrom(type))
                throw new InvalidOperationException(message);
        }

        public static void TypeOf<TType>(object instance, string message) {
            // A null instance fails, since the is test is false for null.
            if (!(instance is TType))
                throw new InvalidOperationException(message);
        }

        /// <summary>
        /// Compares the values with Equals, so equal boxed values or equal strings in separate
        /// instances pass.
        /// </summary>
        public static void IsEqual<TException>(object compare, object instance, string message)
            where TException : Exception {
            // The static Equals treats two nulls as equal and a single null as unequal, without
            // throwing.
            if (!Equals(compare, instance))
                Throw<TException>(message);
        }

        private static void Throw<TException>(string message) where TException : Exception {
            // The chosen exception type needs a public constructor taking one string; otherwise
            // CreateInstance throws instead.
            throw (TException)Activator.CreateInstance(typeof(TException), message);
        }
    }
}
