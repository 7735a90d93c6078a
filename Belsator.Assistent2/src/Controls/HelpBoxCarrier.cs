using System.Windows.Forms;

namespace Belsator.Assistent2.Controls
{
    /// <summary>
    /// Om het aantal helpboxes noodzakelijk te verkleinen is dit object in het leven geroepen
    /// hiermee is een helpbox toe te wijzen aan 
    /// een 2e-in-rede aanwezige helpbox die aan een Module gekoppeld wordt, zodat er maar 1 helpbox op het formulier hoeft te worden geplaatst.
    /// </summary>
    public static class HelpBoxCarrier
    {
        #region MemberVariables

        private static HelpBox instance;
        #endregion MemberVariables

        #region EigenschappenDieNietInDeDesignerKunnenWorden
        /// <summary>
        /// Created on first read and then shared by every caller. A control has one parent, so
        /// adding it to another form or panel moves it there.
        /// </summary>
        public static HelpBox GetInstance
        {
            get
            {
                if (instance == null)
                {
                    // special properties
                    instance = new HelpBox()
                    {
                        Name = "HelpBox",
                        Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right,
                        Location = new System.Drawing.Point(662, 454),
                    };
                }
                return instance;
            }
        }

        /// <summary>
        /// Does nothing until GetInstance has been read once. It never creates the box.
        /// </summary>
        public static void SetVisible(bool value)
        {
            if (instance != null)
            {
                instance.Visible = value;
            }
        }

        #endregion EigenschappenDieNietInDeDesignerKunnenWorden
    }
}
