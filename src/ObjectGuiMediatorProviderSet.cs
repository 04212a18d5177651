namespace Agilent.BELDEREX.GuiModels
{
    // <summary>
    // IObjectGuiMediatorProviderSet interface provides a GuiModel
    // structured in various data types.
    // </summary>
    public class ObjectGuiMediatorProviderSet : ObjectGuiMediatorProviderSetBase, IObjectGuiMediatorProviderSet
    {
        /// <summary>
        /// Exposes the base class's protected operations as the public set interface.
        /// </summary>
        public ObjectGuiMediatorProviderSet() 
        {
        }
        /// <summary>
        /// Tests whether the target is constructed by the managed items or not.
        /// </summary>
        /// <param name="target">The object for test.</param>
        /// <returns>When the target is constructed by the managed items, return true. Otherwise, return false.</returns>
        public bool Test(object target)
        {
            return base.Test(target);
        }

        /// <summary>
        /// Finds the managed items constructing the target.
        /// </summary>
        /// <param name="target">The object to test.</param>
        /// <returns>The managed items related to the object construct.</returns>
        public IObjectGuiMediatorProvider Find(object target)
        {
            // Returns the first matching provider and throws ArgumentException if none matches.
            return base.Find(target);
        }

        /// <summary>
        /// Creates the GuiModel of the object to test.
        /// </summary>
        /// <param name="target">The object to test.</param>
        /// <returns>GuiModel constructed by the target object.</returns>
        public IObjectGuiMediator Create(object target)
        {
            return base.Create(target);
        }

        /// <summary>
        /// Adds the specified provider to the item.
        /// </summary>
        /// <param name="provider">IObjectGuiMediatorProvider to add.</param>
        /// <returns>The index at which the provider was added.</returns>
        public int Add(object provider)
        {
            // Returns the index the provider was added at and rejects null and duplicates.
            return base.Add(provider);
        }

        /// <summary>
        /// Removes the specified provider to the item.
        /// </summary>
        /// <param name="provider">IObjectGuiMediatorProvider to remove.</param>
        public void Remove(object provider)
        {
            base.Remove(provider);
        }

        /// <summary>
        /// Removes all the provider to the item.
        /// </summary>
        public void Clear()
        {
            base.Clear();
        }
    }
}
