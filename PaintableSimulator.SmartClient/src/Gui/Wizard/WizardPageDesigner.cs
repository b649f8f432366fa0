/*
 * Design-time designer for a wizard page that offers a single "Remove Page" verb. The verb deletes
 * the page inside one designer transaction, so the whole removal is a single undo step. A page
 * hosted in a Wizard is taken out of the wizard's Pages list and Controls, then destroyed through
 * the designer host. A standalone page is disposed. Each change is bracketed by change-service
 * notifications so the designer records the state before and after it.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Diagnostics;

namespace Gui.Wizard
{
    [DebuggerStepThrough()]
    public class WizardPageDesigner : System.Windows.Forms.Design.ParentControlDesigner
    {

        /// <summary>
        /// A new collection holding only the remove verb is built on every read.
        /// </summary>
        public override System.ComponentModel.Design.DesignerVerbCollection Verbs
        {
            get
            {
                System.ComponentModel.Design.DesignerVerbCollection dvc = new System.ComponentModel.Design.DesignerVerbCollection();
                dvc.Add(new System.ComponentModel.Design.DesignerVerb("Remove Page", new System.EventHandler(this.handleRemovePage)));
                return dvc;
            }
        }

        void handleRemovePage(object sender, System.EventArgs e)
        {
            Gui.Wizard.WizardPage page = this.Control as Gui.Wizard.WizardPage;

            // get services
            System.ComponentModel.Design.IDesignerHost host =
                (System.ComponentModel.Design.IDesignerHost)this.GetService(typeof(System.ComponentModel.Design.IDesignerHost));
            System.ComponentModel.Design.IComponentChangeService changeSvc =
                (System.ComponentModel.Design.IComponentChangeService)this.GetService(typeof(System.ComponentModel.Design.IComponentChangeService));

            // Opened before any change so every step below joins the same undo unit.
            System.ComponentModel.Design.DesignerTransaction dt =
                host.CreateTransaction("Remove Page");

            // handle delete where wizardpage is located within a wizard or standalone
            if (page.Parent is Wizard)
            {
                Wizard w = page.Parent as Wizard;

                // Announced before the edit so the designer can capture the wizard's state for
                // undo.
                changeSvc.OnComponentChanging(w, null);
                // The page must leave both the Pages list and the Controls collection, or the
                // wizard keeps a stale entry in one of them.
                w.Pages.Remove(page);
                w.Controls.Remove(page);
                changeSvc.OnComponentChanged(w, null, null, null);

                // Finally, destroy the component, which unnests it from parent (wizard)
                host.DestroyComponent(page);
            }
            else // standalone page
            {
                // With no wizard parent, the page itself is the changed component and is disposed
                // in place.
                changeSvc.OnComponentChanging(page, null);
                page.Dispose();
                changeSvc.OnComponentChanged(page, null, null, null);
            }
            // Must commit transaction for undo/redo to work
            dt.Commit();
        }
    }
}
