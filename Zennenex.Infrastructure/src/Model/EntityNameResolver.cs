/*
 * Maps entity types to display names in two per-type dictionaries, one singular and one plural,
 * filled through Register and read back by the Resolve methods. All callers share one lazily
 * created instance, so names registered anywhere are visible to every later lookup.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace Zennenex.Infrastructure.Model
{
    public class EntityNameResolver
    {
        #region Singleton

        /// <summary>
        /// Private so the only instance comes from Instance.
        /// </summary>
        private EntityNameResolver()
        {
            _singularNames = new Dictionary<Type, String>();
            _pluralNames = new Dictionary<Type, String>();
        }

        private static EntityNameResolver _instance;
        public static EntityNameResolver Instance
        {
            get
            {
                // Built on first read of Instance; later reads return the same object.
                if (_instance == null)
                {
                    _instance = new EntityNameResolver();
                }
                return _instance;
            }
        }

        #endregion

        #region Fields

        private Dictionary<Type, String> _singularNames;
        private Dictionary<Type, String> _pluralNames;

        #endregion

        #region Methods

        /// <summary>
        /// Calling again for the same type replaces both stored names rather than failing, so the
        /// last registration wins.
        /// </summary>
        public void Register<TType>(String singularName, String pluralName)
        {
            if (_singularNames.Keys.Contains(typeof(TType)))
            {
                _singularNames[typeof(TType)] = singularName;
            }
            else
            {
                _singularNames.Add(typeof(TType), singularName);
            }

            if (_pluralNames.Keys.Contains(typeof(TType)))
            {
                _pluralNames[typeof(TType)] = pluralName;
            }
            else
            {
                _pluralNames.Add(typeof(TType), pluralName);
            }
        }

        /// <summary>
        /// An unregistered type, or any exception during lookup, yields an empty string instead of
        /// an error, so callers must check for "" rather than catch.
        /// </summary>
        public String ResolveSingular<TType>()
        {
            try
            {
                if (_singularNames.Keys.Contains(typeof(TType)))
                {
                    return _singularNames[typeof(TType)];
                }

                throw new Exception(String.Format("The name for type \"{0}\" has not been registered.", new Object[]{}));
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Same rule as ResolveSingular: missing entries come back as "".
        /// </summary>
        public String ResolvePlural<TType>()
        {
            try
            {
                if (_pluralNames.Keys.Contains(typeof(TType)))
                {
                    return _pluralNames[typeof(TType)];
                }

                throw new Exception(String.Format("The name for type \"{0}\" has not been registered.", new Object[] { }));
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Non-generic form for callers holding a runtime Type; it reads only the plural map and
        /// returns "" when the type is not found.
        /// </summary>
        public String ResolvePlural(Type type)
        {
            try
            {
                if (_pluralNames.Keys.Contains(type))
                {
                    return _pluralNames[type];
                }

                throw new Exception(String.Format("The name for type \"{0}\" has not been registered.", new Object[] { }));
            }
            catch
            {
                return "";
            }
        }

        #endregion
    }
}
