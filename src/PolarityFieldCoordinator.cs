/*
 * Drives a button that cycles through the images of an image list, one image per value of the
 * proxy's LimitationByPolarity. Each click advances that value modulo the image count and
 * invalidates the button, and the paint handler draws the matching image centred in it. With no
 * proxy the value reads as 0 and writes are dropped, so the button shows the first image. The
 * interface's PolarityChanged event is simply the button's Click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels {
    public class PolarityFieldCoordinator : IPolarityFieldCoordinator {

        public PolarityFieldCoordinator(Button buttonPolarity, ImageList imageListPolarity) {
            this.buttonPolarity = buttonPolarity ;
            this.buttonPolarity.Paint += new PaintEventHandler(polarity_Paint) ;
            this.buttonPolarity.Click += new EventHandler(polarity_Click) ;
            this.imageListPolarity = imageListPolarity ;
            proxy = null ;
        }

        event EventHandler IPolarityFieldCoordinator.PolarityChanged {
            // polarity_Click was subscribed in the constructor, ahead of these handlers, so they
            // run after the value has already advanced.
            add { buttonPolarity.Click += value ; }
            remove { buttonPolarity.Click -= value ; }
        }

        IPolarityProxy IPolarityFieldCoordinator.Proxy {
            get { return proxy ; }
            set { 
                proxy = value ;
                buttonPolarity.Invalidate() ;
            }
        }

        void IPolarityFieldCoordinator.AssertValueChange() {
            buttonPolarity.Invalidate() ;
        }

        private void polarity_Click(object sender, EventArgs e) {
            // With 3 images the value steps 0, 1, 2, 0. A proxy value of 5 becomes (5+1)%3 = 0.
            LimitationByPolarity = (LimitationByPolarity + 1) % imageListPolarity.Images.Count ;
            buttonPolarity.Invalidate() ;
        }

        private void polarity_Paint(object sender, PaintEventArgs e) {
            Image image = imageListPolarity.Images[LimitationByPolarity] ;
            // For a 40x30 client area at 0,0 and a 16x16 image: x = 0+20-8 = 12 and y = 0+15-8 =
            // 7.
            Point destPoint =  new Point(
                buttonPolarity.ClientRectangle.Location.X +
                    buttonPolarity.ClientRectangle.Size.Width / 2 - image.Size.Width / 2,
                buttonPolarity.ClientRectangle.Location.Y +
                    buttonPolarity.ClientRectangle.Size.Height / 2 - image.Size.Height / 2
                ) ;
            Rectangle destRect = new Rectangle(destPoint, image.Size) ;
            e.Graphics.DrawImage(image, destRect);
            // The image list hands out a new copy on each read.
            image.Dispose() ;
        }

        /// <summary>
        /// Reads and writes go straight to the proxy with no caching, so a change made elsewhere
        /// shows on the next paint.
        /// </summary>
        private int LimitationByPolarity {
            get {
                if (proxy == null) { return 0 ; }
                return proxy.LimitationByPolarity ;
            }
            set { if (proxy != null) { proxy.LimitationByPolarity = value ; } }

        }

        #region Fields for UI object
        private Button buttonPolarity ;
        private ImageList imageListPolarity ;
        #endregion

        #region Field for method injection
        private IPolarityProxy proxy ;
        #endregion
    }
}
