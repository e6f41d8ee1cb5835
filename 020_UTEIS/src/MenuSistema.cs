/*
 * Opens WinForms screens by full type name. The type name's prefix picks an assembly: a DLL loaded
 * from the current working directory, or else the entry assembly. If a form of that type is
 * already open, it is reused and brought forward; otherwise a new instance is created with a
 * parameterless constructor and shown. An id string travels to the form through its Tag.
 * RetornaFormularioPai and menuPrincipal find a module's main form by the name Modulo +
 * ".FrmPrincipal" in the entry assembly.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Drawing;

namespace UTEIS

{
    public class MenuSistema
    {
        /// <summary>
        /// Shows or creates the form named FormOrigem as an MDI child of mdi. Failures are shown in
        /// a message box instead of being thrown: names under three characters, a missing DLL, or a
        /// type that does not resolve (Tipo null makes CreateInstance throw).
        /// </summary>
        public static void menuPrincipal1(Form mdi, string FormOrigem, string id)
        {
            System.Type Tipo = null;
            try
            {
                string caminhoExe = Directory.GetCurrentDirectory();

                // Only the first three characters choose the DLL. Any name starting "FOR" loads
                // FORMS.dll. Paths are built from Directory.GetCurrentDirectory(), so they depend
                // on the working directory rather than the executable's folder.
                if (FormOrigem.Substring(0, 3) == "FOR")
                {
                    Assembly assembly1 = Assembly.LoadFile(caminhoExe + @"\FORMS.dll");
                    Type Form = assembly1.GetType(FormOrigem);
                    Tipo = Form;
                }
                else if (FormOrigem.Substring(0, 3) == "FIN")
                {
                    Assembly assembly1 = Assembly.LoadFile(caminhoExe + @"\FINANCEIRO.dll");
                    Type Form = assembly1.GetType(FormOrigem);
                    Tipo = Form;
                }
                else if (FormOrigem.Substring(0, 3) == "EST")
                {
                    Assembly assembly1 = Assembly.LoadFile(caminhoExe + @"\ESTOQUE.dll");
                    Type Form = assembly1.GetType(FormOrigem);
                    Tipo = Form;
                }
                else
                {
                    Assembly assembly1 = Assembly.GetEntryAssembly();
                    Type Form = assembly1.GetType(FormOrigem);

                    Tipo = Form;
                }

                // Reuse check: the first open form of exactly this type gets the new id in Tag and
                // is shown and focused, and no second instance is created.
                bool achouObjeto = false;
                foreach (Form f in Application.OpenForms)
                {
                    if (f.GetType().Equals(Tipo))
                    {
                        f.Tag = id;
                        f.Show();
                        f.Focus();
                        achouObjeto = true;
                        break;
                    }
                }
                if (!achouObjeto)
                {

                    Form admi = (Form)Activator.CreateInstance(Tipo);
                    admi.MdiParent = mdi;
                    admi.StartPosition = FormStartPosition.Manual;
                    admi.Tag = id;
                    // Centres horizontally and lifts the form 75 units above vertical centre.
                    // Example: an MDI of 1000×700 and a form of 400×300 give x = 300 and y = (700
                    // - 300 - 150) / 2 = 125.
                    int x = ((mdi.Width - admi.Width) / 2);
                    int y = ((mdi.Height - admi.Height - 150) / 2);
                    admi.Location = new Point(x, y);
                    admi.Show();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns the first open form whose type is Modulo + ".FrmPrincipal" in the entry
        /// assembly. Returns null when none is open or the type does not exist.
        /// </summary>
        public static System.Windows.Forms.Form RetornaFormularioPai(string Modulo)
        {
            System.Type Tipo = null;
            Assembly assembly1 = Assembly.GetEntryAssembly();
            Type Form = assembly1.GetType( Modulo +  ".FrmPrincipal");
            Tipo = Form;

            Form formpai = null;
           
            foreach (Form f in Application.OpenForms)
            {
                if (f.GetType().Equals(Tipo))
                {
                    formpai = f;
                    break;
                }
            }
            return formpai;
        }


        /// <summary>
        /// The caller builds frm. It is shown only if no open form has the type resolved from
        /// FormOrigem; otherwise the open one is focused and restored, and frm is never shown.
        /// There is no try block, so a name under six characters throws at the first Substring.
        /// </summary>
        public static void AbreFormParametrizado(string FormOrigem, Form frm)
        {
            System.Type Tipo = null;

            string caminhoExe = Directory.GetCurrentDirectory();
            // "FORMSP" must be tested before "FORMS", since every FORMSPADRAO name also starts
            // with "FORMS".
            if (FormOrigem.Substring(0, 6) == "FORMSP")
            {
                Assembly assembly1 = Assembly.LoadFile(caminhoExe + @"\FORMSPADRAO.dll");
                Type Form = assembly1.GetType(FormOrigem);
                Tipo = Form;
            }
            else if (FormOrigem.Substring(0, 5) == "FORMS")
            {
                Assembly assembly1 = Assembly.LoadFile(caminhoExe + @"\FORMS.dll");
                Type Form = assembly1.GetType(FormOrigem);
                Tipo = Form;
            }
            else if (FormOrigem.Substring(0, 3) == "FIN")
            {
                Assembly assembly1 = Assembly.LoadFile(caminhoExe + @"\FINANCEIRO.dll");
                Type Form = assembly1.GetType(FormOrigem);
                Tipo = Form;
            }
            else if (FormOrigem.Substring(0, 3) == "EST")
            {
                Assembly assembly1 = Assembly.LoadFile(caminhoExe + @"\ESTOQUE.dll");
                Type Form = assembly1.GetType(FormOrigem);
                Tipo = Form;
            }
            else
            {
                Assembly assembly1 = Assembly.GetEntryAssembly();
                Type Form = assembly1.GetType(FormOrigem);
                Tipo = Form;
            }

            bool achouObjeto = false;
            foreach (Form f in Application.OpenForms)
            {
                if (f.GetType().Equals(Tipo))
                {
                    f.Focus();
                    f.WindowState = FormWindowState.Normal;
                    achouObjeto = true;

                    break;
                }
            }
            if (!achouObjeto)
            {
                frm.Show();
            }
        }




        /// <summary>
        /// Like menuPrincipal1, but the MDI parent is the open main form of Modulo, found first.
        /// New forms open centred on screen, and errors appear in a titled error box. Any
        /// FormOrigem shorter than six characters throws at the first Substring and is reported
        /// that way.
        /// </summary>
        public static void menuPrincipal(string FormOrigem, string id, string Modulo)
        {
            try
            {
                System.Type Tipo = null;
                Assembly assembly2;
                Type Form2 = null;

                // response2 stays null when the module's main form is not open, and the new form
                // receives that as its MdiParent.
                assembly2 = System.Reflection.Assembly.GetEntryAssembly();
                Form2 = assembly2.GetType(Modulo + ".FrmPrincipal");

                System.Windows.Forms.Form response2 = null;
                foreach (Form f in Application.OpenForms)
                {
                    if (f.GetType().Equals(Form2))
                    {
                        response2 = f;
                        break;
                    }
                }
                string caminhoExe = Directory.GetCurrentDirectory();
                // The longer prefixes "FORMSP" and "FARMAC" are checked before "FORMS". Otherwise
                // FORMSPADRAO names would load FORMS.dll.
                if (FormOrigem.Substring(0, 6) == "FORMSP")
                {
                    Assembly assembly1 = Assembly.LoadFile(caminhoExe + @"\FORMSPADRAO.dll");
                    Type Form = assembly1.GetType(FormOrigem);
                    Tipo = Form;
                }
                else if (FormOrigem.Substring(0, 6) == "FARMAC")
                {
                    Assembly assembly1 = Assembly.LoadFile(caminhoExe + @"\FARMACIA.dll");
                    Type Form = assembly1.GetType(FormOrigem);
                    Tipo = Form;
                }
                else if (FormOrigem.Substring(0, 5) == "FORMS")
                {
                    Assembly assembly1 = Assembly.LoadFile(caminhoExe + @"\FORMS.dll");
                    Type Form = assembly1.GetType(FormOrigem);
                    Tipo = Form;
                }
                else if (FormOrigem.Substring(0, 3) == "FIN")
                {
                    Assembly assembly1 = Assembly.LoadFile(caminhoExe + @"\FINANCEIRO.dll");
                    Type Form = assembly1.GetType(FormOrigem);
                    Tipo = Form;
                }
                else if (FormOrigem.Substring(0, 3) == "EST")
                {
                    Assembly assembly1 = Assembly.LoadFile(caminhoExe + @"\ESTOQUE.dll");
                    Type Form = assembly1.GetType(FormOrigem);
                    Tipo = Form;
                }
                else if (FormOrigem.Substring(0, 3) == "FIS")
                {
                    Assembly assembly1 = Assembly.LoadFile(caminhoExe + @"\FISCAL.dll");
                    Type Form = assembly1.GetType(FormOrigem);
                    Tipo = Form;
                }
                else if (FormOrigem.Substring(0, 1) == ".")
                {
                    Type Form = assembly2.GetType(Modulo + FormOrigem);
                    Tipo = Form;
                }                
                else
                {
                    Assembly assembly1 = Assembly.GetEntryAssembly();
                    Type Form = assembly1.GetType(FormOrigem);
                    Tipo = Form;
                }



                bool achouObjeto = false;
                // An open form of the type gets the new Tag, focus and a Normal window state, so a
                // minimized or maximized instance is restored instead of duplicated.
                foreach (Form f in Application.OpenForms)
                {
                    if (f.GetType().Equals(Tipo))
                    {
                        f.Tag = id;
                        f.Focus();
                        f.WindowState = FormWindowState.Normal;
                        achouObjeto = true;

                        break;
                    }
                }
                if (!achouObjeto)
                {

                    object obj = (object)Activator.CreateInstance(Tipo);
                    Form admi = (Form)obj;
                    admi.MdiParent = response2;
                    admi.StartPosition = FormStartPosition.CenterScreen;
                    admi.Tag = id;
                    admi.Show();
                }
            }
            catch (Exception _Exception)
            {

                MessageBox.Show(_Exception.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

    }



}
