/*
 * A UserControl whose setup only creates its component container and sets font scaling. Dispose
 * releases that container, when one exists and managed disposal is requested, before the base
 * class cleans up.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BasketballHelper


{
    public class LoadingMask : UserControl
    {
        System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 构造 
        /// </summary>
        public LoadingMask()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 销毁所有相关资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }

}
