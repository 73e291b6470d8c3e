/*
 * Keeps a most-recent-first history of at most UpperBound objects on top of the non-generic Stack.
 * Push ignores an object equal to the current top, using the IsEqual delegate if one is set and
 * otherwise Equals. When the stack is full, Push drops the oldest entry. ToString lists the
 * entries from newest to oldest.
 */
using System;
using System.Collections.Generic;

namespace Weltador.Elredor.Windows.Forms
{
    class BoundedStack : System.Collections.Stack
    {
        /// <summary>
        /// Optional comparison that Push uses in place of Equals to decide whether an incoming
        /// object repeats the top entry.
        /// </summary>
        public delegate bool IsEqualDelegate(Object obj1, Object obj2);

        private const int defaultUpperBound = 10;
        private int upperBound = defaultUpperBound;

        public int UpperBound
        {
            get
            {
                return upperBound;
            }
        }

        private IsEqualDelegate isEqual;

        public IsEqualDelegate IsEqual
        {
            get
            {
                return isEqual;
            }
            set
            {
                isEqual = value;
            }
        }

        public BoundedStack()
            : this(defaultUpperBound)
        {

        }

        public BoundedStack(int upperBound)
            : base(upperBound)
        {
            this.upperBound = upperBound;
        }

        /// <summary>
        /// When full, the stack is enumerated top-first into tempStack, which reverses it, so Pop
        /// removes the oldest entry; re-pushing the rest keeps their order. Example with bound 3
        /// and stack C,B,A (top first): pushing D leaves D,C,B.
        /// </summary>
        public override void Push(Object obj)
        {
            if (this.Count > 0)
            {
                if (IsEqual != null)
                {
                    if (this.IsEqual(this.Peek(), obj))
                    {
                        return;
                    }
                }
                else
                {
                    if (this.Peek().Equals(obj))
                    {
                        return;
                    }
                }
            }

            System.Collections.Stack tempStack = new System.Collections.Stack(this.upperBound);

            if (this.Count >= this.upperBound)
            {
                foreach (Object item in this)
                {
                    tempStack.Push(item);
                }

                tempStack.Pop();
                this.Clear();
                foreach (Object item in tempStack)
                {
                    base.Push(item);
                }
            }

            base.Push(obj);
        }

        /// <summary>
        /// Enumeration runs top-first, so the newest entry comes first; each entry ends with a
        /// newline, and an empty stack gives an empty string.
        /// </summary>
        public override string ToString()
        {
            string returnValue = string.Empty;
            foreach (Object obj in this)
            {
                returnValue += obj.ToString() + "\n";
            }
            return returnValue;
        }
    }
}
