namespace CYDAVIK.SpruceMVC.Unity.Core
{
    using System;
    using System.Collections.Generic;
    using CYDAVIK.SpruceMVC.Interfaces;
    using CYDAVIK.SpruceMVC.Unity.Core.Injection;
    using CYDAVIK.SpruceMVC.Unity.Interfaces;
    using UnityEngine;

    /// <summary>
    /// Fills view members marked with InjectReference from transforms under the request's root
    /// object. Member lists are cached per view type, and variables can replace a path per view
    /// type and category.
    /// </summary>
    public class UnityViewInjector : IUnityViewInjector
    {
        #region Fields

        /// <summary>
        ///     general variable collection
        /// </summary>
        private readonly Dictionary<Type, ViewVariableCollection> _generalVariableCollection =
            new Dictionary<Type, ViewVariableCollection>();

        /// <summary>
        ///     category specific variable collection
        /// </summary>
        private readonly Dictionary<Type, CategoryToViewVariableCollection> _categoryVariableCollection =
            new Dictionary<Type, CategoryToViewVariableCollection>();

        /// <summary>
        ///     memberinfo cache
        /// </summary>
        private Dictionary<Type, List<MemberToReferenceMap>> _cachedInfo =
            new Dictionary<Type, List<MemberToReferenceMap>>();

        /// <summary>
        ///     list of middleware
        /// </summary>
        private List<IUnityViewInjectorMiddleware> _middleware = new List<IUnityViewInjectorMiddleware>();

        #endregion Fields

        #region Public Methods

        /// <summary>
        ///     injects the view into the root game object
        /// </summary>
        /// <param name="spruceRequest">The spruce request.</param>
        /// <param name="view">The view.</param>
        public void Inject(IUnityMvcRequest spruceRequest, IView view)
        {
            // The runtime type is used, so a view's subclass gets its own cache entry and its own
            // variable lookup.
            var viewType = view.GetType();

            // cache results if this is the first time dealing with this view
            if (_cachedInfo.ContainsKey(viewType) == false)
            {
                // collection the members and attributes for this view
                _cachedInfo[viewType] = CollectMemberInjectLinks(view.GetType());
            }

            // Pre hooks run after the cache is built, so they receive the same member list that
            // injection uses.
            foreach (var middleware in _middleware)
            {
                // Null entries are skipped here even though registration does not reject them.
                middleware?.OnPreViewInjection(spruceRequest, view, _cachedInfo[viewType]);
            }

            // inject the things!
            foreach (var injectLink in _cachedInfo[viewType])
            {
                // A path that does not resolve leaves that member untouched instead of setting it
                // to null.
                var transform = GetTransformAtInjectPath(spruceRequest, injectLink.InjectReference, view);
                if (transform != null)
                {
                    InjectComponentForLink(spruceRequest, view, injectLink, transform);
                }
            }

            // Post hooks run after every member has been tried, whether or not each one was found.
            foreach (var middleware in _middleware)
            {
                middleware?.OnPostViewInjection(spruceRequest, view, _cachedInfo[viewType]);
            }
        }

        /// <summary>
        ///     sets a variable that can be accessed to provide customizable injection locations
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        /// <param name="category">Optional category so that this variable is only effective for views using this category.</param>
        public void SetVariable<TView>(string key, string value, object category = null)
            where TView : IView
        {
            // Variables are keyed by the generic type, and lookup also tries base types, so a
            // value set for a base view applies to derived views unless they set their own.
            var viewType = typeof(TView);

            // A null category stores a general variable; lookup with a category never falls back
            // to general variables.
            if (category == null)
            {
                if (_generalVariableCollection.ContainsKey(viewType) == false)
                    _generalVariableCollection.Add(viewType, new ViewVariableCollection());
                // Setting the same key again overwrites the earlier value.
                _generalVariableCollection[viewType][key] = value;
            }
            else
            {
                if (_categoryVariableCollection.ContainsKey(viewType) == false)
                    _categoryVariableCollection.Add(viewType, new CategoryToViewVariableCollection());

                if (_categoryVariableCollection[viewType].ContainsKey(category) == false)
                    _categoryVariableCollection[viewType].Add(category, new ViewVariableCollection());

                // Category keys are compared with the category object's own Equals and
                // GetHashCode.
                _categoryVariableCollection[viewType][category][key] = value;
            }
        }

        /// <summary>
        ///     Gets the variable for a view.
        /// </summary>
        public string GetVariable<TView>(string key, object category = null)
            where TView : IView
        {
            return GetVariable(typeof(TView), key, category);
        }

        /// <summary>
        ///     registers an injector middleware
        /// </summary>
        /// <param name="injectorMiddleware">The injector middleware.</param>
        public void RegisterMiddleware(IUnityViewInjectorMiddleware injectorMiddleware)
        {
            // A duplicate registration is ignored, so each middleware runs once per hook in
            // registration order.
            if (_middleware.Contains(injectorMiddleware) == false)
            {
                _middleware.Add(injectorMiddleware);
            }
        }

        /// <summary>
        ///     Gets a transform from a specific string path and the given mvc request
        /// </summary>
        /// <param name="spruceRequest">The mvc request</param>
        /// <param name="injectReference">the value to use to attempt to find the transform</param>
        /// <param name="view">The view.</param>
        /// <returns></returns>
        public Transform GetTransformAtInjectPath(IUnityMvcRequest spruceRequest, InjectReference injectReference, IView view)
        {
            // if there is no root game object there is nothing to inject from
            if (spruceRequest.RootGameObject == null)
            {
                return null;
            }

            // if no specified inject path, then attempt to find a transform on the Root GameObject itself
            if (string.IsNullOrEmpty(injectReference.Target) || injectReference.Target == "/")
            {
                // An empty target or "/" resolves to the root object itself.
                return spruceRequest.RootGameObject.transform;
            }

            // The target is used as the variable key, so a variable can redirect one attribute
            // path to another Find path.
            var variable = GetVariable(view.GetType(), injectReference.Target, spruceRequest.ViewCategory);

            if (variable == null)
            {
                // With no variable set, the target is used directly as the relative Find path.
                variable = injectReference.Target;
            }

            // otherwise use the root object's path lookup and return that
            return spruceRequest.RootGameObject.transform.Find(variable);
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        ///     returns the type of component to use for a injection member map
        /// </summary>
        /// <param name="elementType">The element type.</param>
        /// <param name="injectLink">The inject link.</param>
        /// <param name="target">The target.</param>
        /// <returns></returns>
        protected virtual object GetComponentForLink(Type elementType, MemberToReferenceMap injectLink,
            Transform target)
        {
            // GameObject and Transform are not fetched through GetComponent, so they are handled
            // first.
            if (elementType == typeof(GameObject))
            {
                return target.gameObject;
            }
            if (elementType == typeof(Transform))
            {
                return target.transform;
            }
            // Checked before GetComponent, so a member typed as the lifecycle interface or as
            // UnityLifeCycleComponent gets a new lifecycle component; another class that
            // implements the interface is fetched with GetComponent below.
            if (elementType == typeof(IUnityLifeCycleComponent) || elementType == typeof(UnityLifeCycleComponent))
            {
                return GetUnityLifeCycleComponent(target);
            }
            // Returns null when the component is missing, and the caller then leaves the member
            // unset.
            return target.GetComponent(elementType);
        }

        protected virtual IUnityLifeCycleComponent GetUnityLifeCycleComponent(Transform target)
        {
            // Every call adds another component, so repeated injection on the same object stacks
            // lifecycle components.
            return target.gameObject.AddComponent<UnityLifeCycleComponent>();
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        ///     injects the specified component type onto the view
        /// </summary>
        /// <param name="spruceRequest">The spruce request.</param>
        /// <param name="view">The view.</param>
        /// <param name="injectLink">map of the member and attribute of the view</param>
        /// <param name="target">The game object to find components for.</param>
        private void InjectComponentForLink(IUnityMvcRequest spruceRequest, IView view, MemberToReferenceMap injectLink,
            Transform target)
        {
            // if property, inject the new values to that property
            var propertyInfo = injectLink.Member as System.Reflection.PropertyInfo;
            // A member is either a property or a field, so only one of the two branches applies.
            if (propertyInfo != null)
            {
                var elementType = propertyInfo.PropertyType;
                var componentForLink = GetComponentForLink(elementType, injectLink, target);
                if (componentForLink != null)
                {
                    // Only properties that have a setter can take a value; the null index argument
                    // marks the property as non-indexed.
                    propertyInfo.SetValue(view, componentForLink, null);
                }
            }

            // if field, inject the new values to that field
            var fieldInfo = injectLink.Member as System.Reflection.FieldInfo;
            if (fieldInfo != null)
            {
                var elementType = fieldInfo.FieldType;
                var componentForLink = GetComponentForLink(elementType, injectLink, target);
                if (componentForLink != null)
                {
                    fieldInfo.SetValue(view, componentForLink);
                }
            }
        }

        /// <summary>
        ///     Determines if the type is not one of the root objects (the Unity base classes and object),
        ///     so that its members should be considered
        /// </summary>
        private bool IsNotRootObject(Type declaringType)
        {
            return declaringType != typeof(MonoBehaviour)
                   && declaringType != typeof(Behaviour)
                   && declaringType != typeof(Component)
                   && declaringType != typeof(UnityEngine.Object)
                   && declaringType != typeof(object);
        }

        /// <summary>
        ///     returns a collection of all members/attributes combinations that correspond to a specific type
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        private List<MemberToReferenceMap> CollectMemberInjectLinks(Type type)
        {
            var links = new List<MemberToReferenceMap>();

            // Non-public members of a base type are not returned from the derived type, which is
            // why base types are walked separately, each pass listing only its own type's members.
            var members =
                type.GetMembers(System.Reflection.BindingFlags.Instance
                                | System.Reflection.BindingFlags.Public
                                | System.Reflection.BindingFlags.NonPublic
                                | System.Reflection.BindingFlags.DeclaredOnly);
            foreach (var info in members)
            {
                // Only the first InjectReference on a member is used.
                var attributes = info.GetCustomAttributes(typeof(InjectReference), true) as InjectReference[];
                if (attributes != null && attributes.Length > 0)
                {
                    links.Add(new MemberToReferenceMap(info, attributes[0]));
                }
            }

            // retrieve collection for all inherited classes as well
            if (type.BaseType != null && IsNotRootObject(type.BaseType))
            {
                links.AddRange(CollectMemberInjectLinks(type.BaseType));
            }

            return links;
        }

        /// <summary>
        ///     Gets the variable.
        /// </summary>
        private string GetVariable(Type viewType, string key, object category = null)
        {
            if (category != null)
            {
                if (_categoryVariableCollection.ContainsKey(viewType) &&
                    _categoryVariableCollection[viewType].ContainsKey(category) &&
                    _categoryVariableCollection[viewType][category].ContainsKey(key))
                {
                    return _categoryVariableCollection[viewType][category][key];
                }

                // Walks toward object, so the nearest ancestor's value wins. For example, if B
                // derives from A and only A sets the key, B gets A's value.
                for (var type = viewType.BaseType;
                    type != null;
                    type = type.BaseType)
                {
                    if (_categoryVariableCollection.ContainsKey(type) &&
                        _categoryVariableCollection[type].ContainsKey(category) &&
                        _categoryVariableCollection[type][category].ContainsKey(key))
                    {
                        return _categoryVariableCollection[type][category][key];
                    }
                }
            }
            else
            {
                if (_generalVariableCollection.ContainsKey(viewType) &&
                    _generalVariableCollection[viewType].ContainsKey(key))
                {
                    return _generalVariableCollection[viewType][key];
                }

                for (var type = viewType.BaseType;
                    type != null;
                    type = type.BaseType)
                {
                    if (_generalVariableCollection.ContainsKey(type) &&
                        _generalVariableCollection[type].ContainsKey(key))
                    {
                        return _generalVariableCollection[type][key];
                    }
                }
            }

            // Null means no override, and the caller then falls back to the raw target.
            return null;
        }

        #endregion Private Methods
    }
}
