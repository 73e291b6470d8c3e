/*
 * Holds one link found in a piece of text: the text shown for it, its target descriptor, which
 * occurrence of that text it is, and its start and finish positions. DisplayedText adds an expand
 * or collapse marker for collapsible sections, reading the descriptor's activation type and state.
 * A link counts as empty when its descriptor's linked text is empty, whatever its own text holds.
 * Empty yields a fresh instance each time, with positions of -1 and an empty descriptor.
 */
using System;

namespace Weltador.Elredor.Windows.Forms
{
   
    [Serializable]
    internal struct ElredorActiveLinkInfo
	{
        private string linktext_;
        private ElredorExtendedLinkText xtendedUri;
        private string uri;
        private int linkOccurrence;
        private int startindex;
        private int endindex;

        public string LinkText
        {
            get { return(linktext_); }
            set { linktext_=value; }
        }

        /// <summary>
        /// Text as shown to the user; only collapsible sections get a marker, so any other
        /// activation type returns the bare link text.
        /// </summary>
        public string DisplayedText
        {
            get
            {
                string prefix=string.Empty;
                ElredorExtendedLinkText txLU=this.ExtendedUri;
                // Example: a CollapsibleSection descriptor in state Expanded with link text
                // "Details" gives "[-] Details"; Collapsed gives "[+] Details"; any other state
                // gives "Details".
                if(txLU.ActivationType==ElredorLinkActivationType.CollapsibleSection)
                {
                    if(this.ExtendedUri.ActiveState==ElredorLinkActiveState.Expanded)
                        prefix="[-] ";
                    else if(this.ExtendedUri.ActiveState==ElredorLinkActiveState.Collapsed)
                        prefix="[+] ";
                    else 
                        prefix=string.Empty;
                }
                return(prefix + linktext_);
            }
        }

        public ElredorExtendedLinkText ExtendedUri
        {
            get
            {
                return(xtendedUri);
            }
            set
            {
                xtendedUri=value;
            }
        }

        /// <summary>
        /// Reads the target from the current descriptor, so it follows any later assignment to
        /// ExtendedUri.
        /// </summary>
        public string URI
        {
            get
            {
                return(xtendedUri.LinkedText);
            }
        }

        public int Occurrence
        {
            get
            {
                return(linkOccurrence);
            }
            set
            {
                linkOccurrence=value;
            }
        }

        public int Start
        {
            get{ return(startindex); }
            set{ startindex=value; }
        }
        public int Finish
        {
            get{ return(endindex); }
            set{ endindex=value; }
        }

        /// <summary>
        /// Positions are stored as given; nothing here checks that startat is not after finishat.
        /// </summary>
        public ElredorActiveLinkInfo(string linktext, ElredorExtendedLinkText targeturi, int occur, int startat, int finishat)
        {
            linktext_=linktext;
            xtendedUri=targeturi;
            uri=targeturi.LinkedText;
            linkOccurrence=occur;
            startindex=startat;
            endindex=finishat;
        }

        /// <summary>
        /// Decided by the descriptor alone, so a link with display text but an empty target still
        /// counts as empty.
        /// </summary>
        public bool IsEmpty()
        {
            if(xtendedUri.IsEmpty())
                return true;
            return false;
        }

        /// <summary>
        /// Start and Finish of -1 mark that the link has no position in the text.
        /// </summary>
        public static ElredorActiveLinkInfo Empty
        {
            get
            {
                return (new ElredorActiveLinkInfo(string.Empty, ElredorExtendedLinkText.Empty, 0, -1, -1));
            }
        }
	}
}
