using Syncfusion.Windows.Forms.Tools;

namespace Solvovo.Foundations.Infrastructure.Interface.SmartPartInfos
{
    /// <summary>
    /// Information about the caption button on
    /// the docked windows
    /// </summary>
    public class CaptionButtonInfo
    {
        private bool m_UseCaptionButton;
        private CaptionButton m_CaptionButton;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="useCaptionButton">flag for use caption button</param>
        /// <param name="captionButton">caption button</param>
        public CaptionButtonInfo(bool useCaptionButton, CaptionButton captionButton)
        {
            m_UseCaptionButton = useCaptionButton;
            m_CaptionButton = captionButton;
        }

        /// <summary>
        /// should the caption button be shown
        /// </summary>
        public bool UseCaptionButton
        {
            get
            {
                return m_UseCaptionButton;
            }
        }

        /// <summary>
        /// the caption button
        /// </summary>
        public CaptionButton CaptionButton
        {
            get
            {
                return m_CaptionButton;
            }
        }
    }
}
