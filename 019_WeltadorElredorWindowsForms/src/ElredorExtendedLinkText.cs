/*
 * Describes a link target: the linked text, a separately stored length, how the link is activated
 * and its current active state. ElredorActiveLinkInfo reads the activation type and state to
 * choose its collapsible-section marker. Empty pairs an empty text with the Inactive type and
 * state.
 */
using System;

namespace Weltador.Elredor.Windows.Forms
{

    [Serializable]
	internal struct ElredorExtendedLinkText
	{
        private string linktext_;
        /// <summary>
        /// Set only through the constructor or setter; nothing here keeps it in step with
        /// LinkedText.
        /// </summary>
        private int textlength_;
        private ElredorLinkActivationType activationtype_;
        private ElredorLinkActiveState activestate_;

        public string LinkedText
        {
            get { return(linktext_); }
            set { linktext_=value; }
        }

        public int TextLength
        {
            get { return(textlength_); }
            set { textlength_=value; }
        }

        public ElredorLinkActivationType ActivationType
        {
            get { return(activationtype_); }
            set { activationtype_=value; }
        }

        public ElredorLinkActiveState ActiveState
        {
            get { return(activestate_); }
            set { activestate_=value; }
        }

		public ElredorExtendedLinkText(string textlinked, int textlen, ElredorLinkActivationType lnktype, ElredorLinkActiveState cstate)
		{
            linktext_=textlinked;
            textlength_=textlen;
            activationtype_=lnktype;
            activestate_=cstate;
		}

        /// <summary>
        /// Emptiness is judged only by the linked text's length; type, state and TextLength play no
        /// part.
        /// </summary>
        public bool IsEmpty()
        {
            if(linktext_.Length==0)
                    return true;
            return false;
        }

		public static ElredorExtendedLinkText Empty
		{
			get {
				return(new ElredorExtendedLinkText(string.Empty, 0, ElredorLinkActivationType.Inactive, ElredorLinkActiveState.Inactive));
			}
		}
	}
}
