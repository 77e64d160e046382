/*
 * Registers the current machine against an online license database when the user submits an email.
 * OnRegister opens a MySQL connection and first checks whether this email, product id and machine
 * key are already paired. If they are not, it compares the number of machines registered to the
 * email with the devices its license allows, and inserts a new pairing if a slot is free. Success
 * saves the machine key through AppLogic and sets DialogResult true; a full license, an unknown
 * email or any exception shows a message and sets it false.
 */
using MySql.Data.MySqlClient;
using System;
using System.Windows;
using System.Windows.Navigation;
using System.Diagnostics;
using QuizBowlMatch.ViewModel;
using QuizBowlMatch;

namespace QuizBowlMatch.Views
{
    public partial class RegistrationWindow : Window
    {
        public RegistrationWindow()
        {
            InitializeComponent();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Hands the link's address to the shell so it opens in its default handler; the window
            // itself does not navigate.
            Process.Start(e.Uri.ToString());
        }

        /// <summary>
        /// Opens the connection only when it is not already open, so it can be called before every
        /// command without failing on a connection that is still open.
        /// </summary>
        private void CheckConnection(MySqlConnection conn)
        {
            if (conn.State != System.Data.ConnectionState.Open)
            {
                conn.Open();
            }
        }
      
        public void OnRegister(object sender, RoutedEventArgs e)
        {            
            int devices_allowed = 0;
            string user_email = TxtEmail.Text.ToString();
            // The machine key identifies this computer; it is both looked up in and stored as a
            // row in Machines.
            string machine_key = AppLogic.gInstance.GetMachineKey();
            try
            {
                MySqlConnection conn = new MySqlConnection("Server=www.licensing.example;Database=license_db;Uid=license_user;Pwd=YOUR_PASSWORD;");
                conn.Open();
                String ProgramVer = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
                AppLogic.IsPro = true;
                // IsPro is set true on the line above, so the pro product id is the one queried
                // and inserted.
                String productid = (AppLogic.IsPro==true) ? "QBPRO-MM" : "QBLITE-MM";
                
                CheckConnection(conn);

                string sql2 = "SELECT COUNT( machine_key ) FROM Machines WHERE productid = @productid AND user_email = @user_email AND machine_key = @machine_key";
                MySqlCommand cmd2 = new MySqlCommand(sql2, conn);
                cmd2.Parameters.AddWithValue("@productid", productid);
                cmd2.Parameters.AddWithValue("@user_email", user_email);
                cmd2.Parameters.AddWithValue("@machine_key", machine_key);

                // A nonzero count means this machine is already registered for this email and
                // product, so it succeeds without using another device slot.
                int count2 = Convert.ToInt32(cmd2.ExecuteScalar());
                if (count2 > 0)
                {              
                    AppLogic.gInstance.SaveMachineKey();
                    conn.Close();
                    DialogResult = true;
                }
                else
                {
                    // Get number of machines allowed
                    CheckConnection(conn);
                    string sql4 = "SELECT devices_allowed FROM Licenses WHERE productid = @productid AND user_email = @user_email";
                    MySqlCommand cmd4 = new MySqlCommand(sql4, conn);
                    cmd4.Parameters.AddWithValue("@productid", productid);
                    cmd4.Parameters.AddWithValue("@user_email", user_email);

                    // With no matching license row ExecuteScalar returns null, which
                    // Convert.ToInt32 turns into 0; that zero later selects the unknown-email
                    // message.
                    devices_allowed = Convert.ToInt32(cmd4.ExecuteScalar());

                    CheckConnection(conn);
                    string sql3 = "SELECT COUNT( user_email ) FROM Machines WHERE productid = @productid AND user_email = @user_email";
                    MySqlCommand cmd3 = new MySqlCommand(sql3, conn);
                    cmd3.Parameters.AddWithValue("@productid", productid);
                    cmd3.Parameters.AddWithValue("@user_email", user_email);

                    int count3 = Convert.ToInt32(cmd3.ExecuteScalar());
                    // Example: with 3 devices allowed and 2 machines registered, the insert runs;
                    // with 3 registered, or 0 allowed, the request is refused.
                    if (count3 < devices_allowed)
                    {
                        // Register the machine
                        CheckConnection(conn);
                        string sql5 = "INSERT INTO Machines (user_email, machine_key, productid) VALUES (@user_email, @machine_key, @productid)";
                        MySqlCommand cmd5 = new MySqlCommand(sql5, conn);
                        cmd5.Parameters.AddWithValue("@user_email", user_email);
                        cmd5.Parameters.AddWithValue("@machine_key", machine_key);
                        cmd5.Parameters.AddWithValue("@productid", productid);
                        cmd5.ExecuteNonQuery();

                        AppLogic.gInstance.SaveMachineKey();
                        conn.Close();
                        DialogResult = true;
                    }
                    else
                    {
                        // A positive allowance here means the license exists but every slot is
                        // already taken.
                        if (devices_allowed > 0)
                        {
                            MessageBox.Show("Your email is registered, but have used all your licenses on other machines.");
                        }
                        else
                        {
                            MessageBox.Show("Sorry, could not find your email.");
                        }
                        DialogResult = false;
                    }
                }
            }
            catch(Exception ex)
            {
                // Any failure, from connecting to running a query, ends here and the dialog
                // reports false.
                string message = ex.Message.ToString();
                MessageBox.Show("An error has occured, please check your permissions.  Error: " + message);
                DialogResult = false;
            }
    }
}
}
