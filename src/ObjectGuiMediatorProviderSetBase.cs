/*
 * Holds an ordered list of providers and answers a target by asking each one, in insertion order,
 * whether it accepts it. The first that accepts is the one Find returns and Create uses. Test
 * returns false when none accepts, but Find and Create throw ArgumentException.
 */
using System;
using System.Collections;

namespace Agilent.BELDEREX.GuiModels
{
    public abstract class ObjectGuiMediatorProviderSetBase
    {
        protected ArrayList items;
        
        protected ObjectGuiMediatorProviderSetBase()
        {
            items = new ArrayList();
        }
        
        public int Count
        {
            get
            {
                return items.Count;
            }
        }
        
        protected bool Test(object target)
        {
            if (target == null)
            {
                throw new ArgumentNullException();
            }
            
            // Stops at the first provider that accepts, so earlier providers take priority.
            foreach (IObjectGuiMediatorProvider provider in items)
            {
                if (provider.Test(target))
                {
                    return true;
                }
            }
            
            return false;
        }

        protected IObjectGuiMediatorProvider Find(object target)
        {
            if (target == null)
            {
                throw new ArgumentNullException();
            }

            foreach (IObjectGuiMediatorProvider provider in items)
            {
                if (provider.Test(target))
                {
                    return provider;
                }
            }

            // Reached only when no provider accepts the target; Create passes this exception on.
            throw new ArgumentException();
        }
        
        protected IObjectGuiMediator Create(object target)
        {
            IObjectGuiMediatorProvider provider = Find(target);
            return provider.Create(target);
        }

        protected int Add(object provider)
        {
            if (provider == null)
            {
                throw new ArgumentNullException();
            }
            
            // Contains compares with Equals, so an equal provider is rejected; the result is the
            // new item's index.
            if (items.Contains(provider))
            {
                throw new ArgumentException();
            }
            
            return items.Add(provider);
        }
    
        protected void Remove(object provider)
        {
            // Removing a provider that is not in the list does nothing.
            items.Remove(provider);
        }
        
        protected void Clear()
        {
            items.Clear();
        }
    }
}
