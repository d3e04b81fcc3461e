/*
 * Process-wide static holder for the shared RTBusinessLogic and RTListDataContext instances. Every
 * read and write goes through generic helpers that call Debugger.Break when a null is read or
 * stored. The value is still returned or assigned either way.
 */
using TormeraComponents;
using TormeraComponents.AutoRipContext;
using System.Diagnostics;

namespace CytaRo
{
    public class Models
    {
        #region private members

        private static RTBusinessLogic rtBusinessLogicInstance;

        private static RTListDataContext rtListDataContextInstance;

        #endregion private members

        #region public members

        public static RTBusinessLogic RTBusinessLogicInstance
        {
            get
            {
                return CheckedGet(ref rtBusinessLogicInstance);
            }
            set
            {
                CheckedSet(ref rtBusinessLogicInstance, value);
            }
        }

        public static RTListDataContext RTListDataContextInstance
        {
            get
            {
                return CheckedGet(ref rtListDataContextInstance);
            }
            set
            {
                CheckedSet(ref rtListDataContextInstance, value);
            }
        }
        #endregion public members

        #region private methods

        /// <summary>
        /// Reading a property before it has been assigned triggers the break. The call still
        /// returns null, so callers must tolerate it.
        /// </summary>
        private static T CheckedGet<T>(ref T field)
        {
            if (field == null)
                Debugger.Break();

            return field;
        }

        /// <summary>
        /// Assigning null triggers the break but still stores the null, overwriting any earlier
        /// instance.
        /// </summary>
        private static void CheckedSet<T>(ref T field, T value)
        {
            if (value == null)
                Debugger.Break();

            field = value;
        }

        #endregion private methods
    }
}
