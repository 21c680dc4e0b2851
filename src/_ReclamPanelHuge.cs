/*
 * A rotating advertisement display. It gets a table of ad rows either by copying a shared table or
 * by calling a stored procedure, then builds a centred image panel, two arrow buttons when there
 * is more than one row, and one small indicator panel per row. A one-second timer advances the
 * selection every _timerTick ticks. Each selection starts the background worker, which reads the
 * image from a local cache folder or downloads it from the row's image_url, scales it down to the
 * container height and caches it. On completion the image is swapped in on the UI thread and the
 * panel is re-centred. Callers run LoadFromDB, then StartAll, then ShowReclamBig; HideReclamBig
 * and CloseReclamBig stop the rotation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Windows.Forms;
using PluginInterface;

namespace Sto_Order_Buy
{
    public class _ReclamPanelHuge : UserControl
    {
        public SqlConnection conn_Orion;
        public string _DatabaseName;

        /// <summary>
        /// Name under which the ad table is stored in _ds; every lookup in this class goes through
        /// it.
        /// </summary>
        private string _dt_name = "LANRORIO_Reclams";
        private DataSet _ds = new DataSet();
        /// <summary>
        /// Only the value "-21" changes behaviour: it forces LoadFromDB to use the stored procedure
        /// even when the shared table exists.
        /// </summary>
        public string warehouse_chiglel = "-3";
        /// <summary>
        /// Written by the worker thread and read in RunWorkerCompleted; a non-empty value stops the
        /// relayout for that load.
        /// </summary>
        private string _error_msg = string.Empty;

        private Panel _panelReclam = null;
        private PictureBox _pictureBoxArrowLeft = null;
        private PictureBox _pictureBoxArrowRight = null;
        public delegate void OnReclamClick(DataRow row_reclam);
        private Image _reclamImg = null;
        /// <summary>
        /// Holds the image that the worker just loaded until RunWorkerCompleted moves it into
        /// _reclamImg.
        /// </summary>
        private Image _nextReclamImg = null;//loaded by the worker, shown from RunWorkerCompleted on the UI thread

        private int _leftRightSpace = 10;//pixels

        /// <summary>
        /// Counts timer ticks since the last advance. Starting at -1 makes the first tick produce
        /// 0, which passes the modulo test, so the first ad loads about one second after
        /// ShowReclamBig.
        /// </summary>
        private int _timerCounter = -1;
        /// <summary>
        /// With the 1000 ms interval set in InitializeComponent, a value of 10 advances the ad
        /// roughly every ten seconds.
        /// </summary>
        private int _timerTick = 10;
        /// <summary>
        /// Index into the ad table's rows of the ad currently selected; the timer, arrows,
        /// indicators and click handler all read or change it.
        /// </summary>
        private int _selectedReclam = -1;

        /// <summary>
        /// Index last sent to the worker. The timer skips a reload when the next index equals it.
        /// </summary>
        private int _prevSelectedReclam = -100;//just to have different value ot -1 at the begining

        private int _bottomPanelHeight = 8;
        private int _bottomPanelWidth = 10;
        private int _bottomSpace = 10;

        private Color _bottomPanelColor = Color.White;

        /// <summary>
        /// The selected indicator is recognised by size alone, so the selected size must differ
        /// from the normal size in at least one dimension.
        /// </summary>
        private int _bottomPanelHeightSelected = 10;
        private int _bottomPanelWidthSelected = 10;

        private Color _bottomPanelColorSelected = Color.Yellow;

        private System.ComponentModel.IContainer components = null;
        private Panel _bottomPanel;
        private Panel _panelImageContainer;
        private System.ComponentModel.BackgroundWorker _reclamWorker;
        private Timer _timerReclam;

        public _ReclamPanelHuge()
        {
            InitializeComponent();
        }

        public event OnReclamClick onReclamClick;

        #region methods

        /// <summary>
        /// Returns false only when the stored-procedure fill reports failure; the copy path always
        /// returns true.
        /// </summary>
        public bool LoadFromDB()
        {
            if (((AdsPanel.AdsPanel.dt_LANRORIO_Reclams_Huge != null)) && (warehouse_chiglel != "-21"))
            {
                // DataSet refuses a second table with the same name, so any earlier copy is
                // removed before the new one is added.
                if (_ds.Tables.IndexOf(_dt_name) >= 0)
                {
                    _ds.Tables.Remove(_dt_name);
                }
                // Copy gives this control its own table, so later reads here do not touch the
                // shared table's rows.
                DataTable _local_dt = AdsPanel.AdsPanel.dt_LANRORIO_Reclams_Huge.Copy();
                _local_dt.TableName = _dt_name;
                _ds.Tables.Add(_local_dt);
            }
            else
            {
                FormPlugin.DBRes.AddParam(new SqlParameter("MyUser", SqlDbType.NVarChar, 50)).Value = FormPlugin.wholesale1C_SQLServerUser;
                FormPlugin.DBRes.AddParam(new SqlParameter("CompanyRegNo", SqlDbType.NVarChar, 50)).Value = FormPlugin.com_regno;
                FormPlugin.DBRes.AddParam(new SqlParameter("DBName", SqlDbType.NVarChar, 50)).Value = _DatabaseName;
                FormPlugin.DBRes.AddParam(new SqlParameter("CommandTimeout", SqlDbType.VarChar, 50)).Value = FormPlugin.com_server;
                FormPlugin.DBRes.AddParam(new SqlParameter("warehouse_chiglel_id", SqlDbType.Int)).Value = FormPlugin.DefaultSettings.active_warehouse_id;
                FormPlugin.DBRes.AddParam(new SqlParameter("isHuge", SqlDbType.Bit)).Value = true; //this reclam is for huge screen panel.

                // The parameters added above are passed along with this Fill call, which loads the
                // procedure result into _ds under _dt_name.
                if (!FormPlugin.DBRes.Fill(_ds, "spGet_LANRORIO_Reclams", _dt_name, CommandType.StoredProcedure, false, conn_Orion, null))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Does nothing when the table is missing or empty. With exactly one row it builds the
        /// image panel and one indicator but no arrows.
        /// </summary>
        public void StartAll()
        {
            if (_ds.Tables.IndexOf(_dt_name) >= 0)
            {
                if (_ds.Tables[_dt_name].Rows.Count > 0)
                {
                    // Arrows are only useful for stepping between several ads. Their positions are
                    // set later, in RunWorkerCompleted and on container resize.
                    if (_ds.Tables[_dt_name].Rows.Count > 1)
                    {
                        _pictureBoxArrowLeft = new PictureBox();
                        _pictureBoxArrowLeft.Width = 30;
                        _pictureBoxArrowLeft.Height = 60;
                        _pictureBoxArrowLeft.BackColor = Color.Transparent;
                        _pictureBoxArrowLeft.Image = (Image)PluginInterface._static.rm.GetObject("ArrowLeft");
                        _pictureBoxArrowLeft.SizeMode = PictureBoxSizeMode.Normal;
                        _pictureBoxArrowLeft.Click += new EventHandler(_pictureBoxArrowLeft_Click);
                        _pictureBoxArrowLeft.Cursor = Cursors.Hand;
                        _pictureBoxArrowLeft.Parent = _panelImageContainer;

                        _pictureBoxArrowRight = new PictureBox();
                        _pictureBoxArrowRight.Width = 30;
                        _pictureBoxArrowRight.Height = 60;
                        _pictureBoxArrowRight.BackColor = Color.Transparent;
                        _pictureBoxArrowRight.Image = (Image)PluginInterface._static.rm.GetObject("ArrowRight");
                        _pictureBoxArrowRight.SizeMode = PictureBoxSizeMode.Normal;
                        _pictureBoxArrowRight.Click += new EventHandler(_pictureBoxArrowRight_Click);
                        _pictureBoxArrowRight.Cursor = Cursors.Hand;
                        _pictureBoxArrowRight.Parent = _panelImageContainer;
                    }

                    _createBottomSmallPanels();

                    // The panel is sized and placed only after an image loads. Its Paint handler
                    // draws _reclamImg, and a click on it reports the selected row.
                    _panelReclam = new Panel();
                    _panelReclam.Cursor = Cursors.Hand;
                    _panelReclam.Parent = _panelImageContainer;
                    _panelReclam.Click += new EventHandler(_panelReclam_Click);
                    _panelReclam.Paint += new PaintEventHandler(_panelReclam_Paint);
                }
            }
        }

        /// <summary>
        /// Releases the displayed image and stops the rotation. Dispose failures are ignored so the
        /// timer is still stopped.
        /// </summary>
        public void CloseReclamBig()
        {
            if ((_panelReclam != null)&&(_panelReclam.BackgroundImage!=null))
            {
                try
                {
                    _panelReclam.BackgroundImage.Dispose();
                }
                catch
                {
                }
            }
            if (_reclamImg != null)
            {
                try
                {
                    _reclamImg.Dispose();
                }
                catch
                {
                }
            }
            if (_timerReclam.Enabled)
            {
                _timerReclam.Stop();
            }
        }

        #endregion

        #region backgroung worker

        /// <summary>
        /// Runs off the UI thread with the row index as its argument. Its only output is
        /// _nextReclamImg and _error_msg, which RunWorkerCompleted reads.
        /// </summary>
        private void _reclamWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            _error_msg = string.Empty;
            int row_id = Convert.ToInt32(e.Argument);

            // An index beyond the table ends the work with no image and no error, so the completed
            // handler keeps the previous image.
            if (_ds.Tables[_dt_name].Rows.Count <= row_id)
            {
                return;
            }

            DataRow row_reclam = _ds.Tables[_dt_name].Rows[row_id];
            string image_url = row_reclam["image_url"].ToString().Trim();
            string fileName = string.Empty;
            string extention = string.Empty;

            string[] splited_file_path_by = image_url.Split('/');

            // The extension comes from the last '/' segment of the URL. A URL ending in '/' leaves
            // that segment empty and is reported as an error.
            if ((splited_file_path_by.Length > 0) && (splited_file_path_by[splited_file_path_by.Length - 1].Trim() != string.Empty))
            {
                extention = Path.GetExtension(splited_file_path_by[splited_file_path_by.Length - 1].Trim()).ToLower();
            }
            else
            {
                _error_msg = "Невалиден път до файла на реклама";
                return;
            }
            // The cache name is built from the row's id, assort_nomer, company_reg_no and start
            // date. A changed start date therefore produces a new cache file instead of reusing
            // the old one.
            fileName = "new_reclam_" + row_reclam["id"].ToString() + "_" + row_reclam["assort_nomer"].ToString() + "_" + row_reclam["company_reg_no"].ToString() + "_" + string.Format("{0:yyyy-MM-dd_hh-mm-ss}", row_reclam["date_reclam_start"]) + extention;

            // Frees an image left over from an earlier run that was never handed to
            // RunWorkerCompleted.
            if (_nextReclamImg != null)
            {
                _nextReclamImg.Dispose();
                _nextReclamImg = null;
            }

            if (File.Exists(Application.StartupPath + @"\Images_cache\" + fileName))
            {
                try
                {
                    _nextReclamImg = Image.FromFile(Application.StartupPath + @"\Images_cache\" + fileName);
                }
                catch (IOException ex)
                {
                    _error_msg = "Грешка при зареждане на файла от PC-to. " + ex.Message;
                    return;
                }

                // Only images taller than the container are scaled, keeping the aspect ratio. For
                // example, 2000x1000 in a 787-high container gives a width of 2000*787/1000 =
                // 1574. Wider images are not reduced to fit.
                if ((_nextReclamImg != null) && (_nextReclamImg.Height > _panelImageContainer.Height))
                {
                    int imgResWidth = Convert.ToInt32((Convert.ToDouble(_nextReclamImg.Width) * (Convert.ToDouble(_panelImageContainer.Height) / Convert.ToDouble(_nextReclamImg.Height))));
                    _nextReclamImg = ResizeImg(_nextReclamImg, _panelImageContainer.Height, imgResWidth);
                }
            }
            else
            {
                WebRequest request = WebRequest.Create(image_url);
                try
                {
                    using (WebResponse response = request.GetResponse())
                    {
                        using (Stream stream = response.GetResponseStream())
                        {
                            // Image.FromStream needs its stream for the image's whole life, so the
                            // image is copied into a new Bitmap before the response stream closes.
                            using (Image streamImg = Image.FromStream(stream))
                            {
                                _nextReclamImg = new Bitmap(streamImg);
                            }
                            if ((_nextReclamImg != null) && (_nextReclamImg.Height > _panelImageContainer.Height))
                            {
                                int imgResWidth = Convert.ToInt32((Convert.ToDouble(_nextReclamImg.Width) * (Convert.ToDouble(_panelImageContainer.Height) / Convert.ToDouble(_nextReclamImg.Height))));
                                _nextReclamImg = ResizeImg(_nextReclamImg, _panelImageContainer.Height, imgResWidth);
                            }
                        }
                    }
                }
                catch (WebException webex)
                {
                    _error_msg = "Грешка при зареждане на файла от САП. " + webex.Message;
                    return;
                }

                {
                    // The scaled bitmap is what gets saved, so a later cache hit is already the
                    // right height and skips the resize unless the container has shrunk.
                    if (!File.Exists(Application.StartupPath + @"\Images_cache\" + fileName))
                    {
                        try
                        {
                            // Only .jpg, .jpeg, .png and .bmp are written. Other extensions are
                            // never cached and are downloaded again on each selection.
                            if ((extention == ".jpg") || (extention == ".jpeg"))
                            {
                                _nextReclamImg.Save(Application.StartupPath + @"\Images_cache\" + fileName, ImageFormat.Jpeg);
                            }

                            if (extention == ".png")
                            {
                                _nextReclamImg.Save(Application.StartupPath + @"\Images_cache\" + fileName, ImageFormat.Png);
                            }

                            if (extention == ".bmp")
                            {
                                _nextReclamImg.Save(Application.StartupPath + @"\Images_cache\" + fileName, ImageFormat.Bmp);
                            }
                        }
                        catch (IOException ex)
                        {
                            _error_msg = "Файла не може да бъде записан в папката с реклами. " + ex.Message;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread, so it is the point where the worker's image becomes the displayed
        /// one and the controls are repositioned.
        /// </summary>
        private void _reclamWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (_nextReclamImg != null)
            {
                // The old image is disposed only when a new one arrived; after a failed load the
                // previous ad stays on screen.
                if (_reclamImg != null)
                {
                    _reclamImg.Dispose();
                }
                _reclamImg = _nextReclamImg;
                _nextReclamImg = null;
            }

            if (_error_msg != string.Empty)
            {
                return;
            }

            if (_reclamImg == null)
            {
                return;
            }

            // The panel takes the image's exact size, which is why Paint can draw the image
            // unscaled at 0,0.
            _panelReclam.Height = _reclamImg.Height;
            _panelReclam.Width = _reclamImg.Width;

            _panelReclam.Top = (_panelImageContainer.Height - _panelReclam.Height) / 2;
            // A panel wider than the container gets a negative Left. For example, (1299 - 1574) /
            // 2 = -137, which crops both sides equally.
            _panelReclam.Left = (_panelImageContainer.Width - _panelReclam.Width) / 2;

            _panelReclam.Invalidate();

            if (_pictureBoxArrowLeft != null)
            {
                _pictureBoxArrowLeft.Top = (_panelImageContainer.Height - _pictureBoxArrowLeft.Height) / 2;
                // The arrows sit _leftRightSpace pixels outside the image's edges, so with a wide
                // image they can end up outside the visible area.
                _pictureBoxArrowLeft.Left = _panelReclam.Left - _pictureBoxArrowLeft.Width - _leftRightSpace;
                if (_pictureBoxArrowLeft.Parent == null)
                {
                    _pictureBoxArrowLeft.Parent = this;
                }
            }

            if (_pictureBoxArrowRight != null)
            {
                _pictureBoxArrowRight.Top = (_panelImageContainer.Height - _pictureBoxArrowRight.Height) / 2;
                _pictureBoxArrowRight.Left = _panelReclam.Left + _panelReclam.Width + _leftRightSpace;
                if (_pictureBoxArrowRight.Parent == null)
                {
                    _pictureBoxArrowRight.Parent = this;
                }
            }
        }

        private void _panelReclam_Paint(object sender, PaintEventArgs e)
        {
            if (_reclamImg != null)
            {
                e.Graphics.DrawImage(_reclamImg, new Point(0, 0));
            }
        }

        #endregion

        #region timer

        /// <summary>
        /// A single-row table loads row 0 once and stops the timer. Otherwise the code advances
        /// only when the counter hits a multiple of _timerTick and the worker is idle.
        /// </summary>
        private void _timerReclam_Tick(object sender, EventArgs e)
        {
            _timerCounter++;

            if (_ds.Tables[_dt_name].Rows.Count == 1)
            {
                _selectedReclam = 0;
                _reclamWorker.RunWorkerAsync(_selectedReclam);
                _timerReclam.Stop();
                return;
            }

            // A tick that lands on the boundary while the worker is busy is skipped. Because the
            // counter keeps counting, the next try comes _timerTick ticks later.
            if (((_timerCounter % _timerTick) == 0) && (_reclamWorker.IsBusy == false))
            {
                _timerCounter = 0;
                _selectedReclam++;
                if (_ds.Tables[_dt_name].Rows.Count <= _selectedReclam)
                {
                    _selectedReclam = 0;
                }
                // After ShowReclamBig is called again, the random start can equal the last loaded
                // index. The reload is then skipped because that image is already shown.
                if (_selectedReclam != _prevSelectedReclam)
                {
                    _reclamSmallPanelSelected(_selectedReclam);
                    _reclamWorker.RunWorkerAsync(_selectedReclam);
                    _prevSelectedReclam = _selectedReclam;
                }
            }
        }

        /// <summary>
        /// Picks a starting ad among the leading rows that share the first row's warehouse_id. The
        /// group ends at the first row with a different id or one that FormPlugin.NULL contains.
        /// </summary>
        public void ShowReclamBig()
        {
            if (_ds.Tables[_dt_name].Rows.Count > 1)
            {
                List<DataRow> same_pos_reclams = new List<DataRow>();

                same_pos_reclams.Add(_ds.Tables[_dt_name].Rows[0]);

                for (int i = 1; i < _ds.Tables[_dt_name].Rows.Count; i++)
                {
                    DataRow dr = _ds.Tables[_dt_name].Rows[i];

                    if (FormPlugin.NULL.Contains(dr["warehouse_id"]))
                    {
                        //not valid data
                        break;
                    }

                    if (!(Convert.ToDecimal(same_pos_reclams[0]["warehouse_id"]) == Convert.ToDecimal(dr["warehouse_id"])))
                    {
                        break;
                    }

                    same_pos_reclams.Add(dr);
                }

                int iRandom = 0;

                if (same_pos_reclams.Count > 1)
                {
                    // Uses the current second to choose the start. For example, 3 matching rows at
                    // second 47 give 47 % 3 = 2.
                    iRandom = DateTime.Now.Second % same_pos_reclams.Count;
                }

                // One is subtracted because the first tick increments before loading. In the
                // example, _selectedReclam becomes 1 and the first tick loads row 2.
                _selectedReclam = iRandom - 1;
            }
            // Restarting the counter at -1 makes the first tick load immediately rather than after
            // a full interval.
            _timerCounter = -1;
            _timerReclam.Start();
        }

        public void HideReclamBig()
        {
            _timerReclam.Stop();
        }

        #endregion

        #region events

        /// <summary>
        /// Reports the row at _selectedReclam, which is the ad selected most recently, even if its
        /// image is still loading.
        /// </summary>
        private void _panelReclam_Click(object sender, EventArgs e)
        {
            onReclamClick(_ds.Tables[_dt_name].Rows[_selectedReclam]);
        }

        /// <summary>
        /// Keeps the image panel and arrows centred as the container changes size, using the same
        /// formulas as RunWorkerCompleted.
        /// </summary>
        private void _panelImageContainer_Resize(object sender, EventArgs e)
        {
            if (_panelReclam != null)
            {
                _panelReclam.Left = (_panelImageContainer.Width - _panelReclam.Width) / 2;
                if (_pictureBoxArrowLeft != null)
                {
                    _pictureBoxArrowLeft.Left = _panelReclam.Left - _pictureBoxArrowLeft.Width - _leftRightSpace;
                }
                if (_pictureBoxArrowRight != null)
                {
                    _pictureBoxArrowRight.Left = _panelReclam.Left + _panelReclam.Width + _leftRightSpace;
                }
                _panelReclam.Top = (_panelImageContainer.Height - _panelReclam.Height) / 2;
                if (_pictureBoxArrowLeft != null)
                {
                    _pictureBoxArrowLeft.Top = (_panelImageContainer.Height - _pictureBoxArrowLeft.Height) / 2;
                }
                if (_pictureBoxArrowRight != null)
                {
                    _pictureBoxArrowRight.Top = (_panelImageContainer.Height - _pictureBoxArrowRight.Height) / 2;
                }
            }
        }

        /// <summary>
        /// Ignored while the worker is busy, since RunWorkerAsync throws if called during a run.
        /// Resetting the counter gives the chosen ad a full interval before the timer moves on.
        /// </summary>
        private void _pictureBoxArrowLeft_Click(object sender, EventArgs e)
        {
            if (_reclamWorker.IsBusy == false)
            {
                _timerCounter = 0;
                _selectedReclam--;
                // Stepping left from index 0 wraps to the last row.
                if (_selectedReclam < 0)
                {
                    _selectedReclam = _ds.Tables[_dt_name].Rows.Count - 1;
                }
                _reclamSmallPanelSelected(_selectedReclam);
                _reclamWorker.RunWorkerAsync(_selectedReclam);
                _prevSelectedReclam = _selectedReclam;
            }
        }

        private void _pictureBoxArrowRight_Click(object sender, EventArgs e)
        {
            if (_reclamWorker.IsBusy == false)
            {
                _timerCounter = 0;
                _selectedReclam++;
                // Stepping right past the last row wraps to index 0.
                if (_selectedReclam >= _ds.Tables[_dt_name].Rows.Count)
                {
                    _selectedReclam = 0;
                }
                _reclamSmallPanelSelected(_selectedReclam);
                _reclamWorker.RunWorkerAsync(_selectedReclam);
                _prevSelectedReclam = _selectedReclam;
            }
        }

        #endregion

        #region functions

        /// <summary>
        /// Draws the source into a new bitmap of the requested size and disposes the source.
        /// Callers must use only the returned image. If drawing throws, the new, blank bitmap is
        /// still returned.
        /// </summary>
        private Image ResizeImg(Image imgToResize, int height, int width)
        {
            Bitmap destImage = new Bitmap(width, height);
            try
            {
                using (Graphics graph = Graphics.FromImage(destImage))
                {
                    graph.DrawImage(imgToResize, 0, 0, width, height);
                }
                imgToResize.Dispose();
            }
            catch
            {
            }

            return destImage;
        }

        private void _createBottomSmallPanels()
        {
            int rowsCount = _ds.Tables[_dt_name].Rows.Count;

            // Centres n indicators of width w with gaps s, where the total span is n*w + (n-1)*s.
            // For example, with 1299 width, 3 rows, w=10 and s=10: span 50, pad (1299-50)/2 = 624,
            // lefts 624, 644 and 664.
            int left_pad = (_bottomPanel.Width - ((rowsCount * _bottomPanelWidth) + (rowsCount * _bottomSpace) - _bottomSpace)) / 2;
            for (int i = 0; i < rowsCount; i++)
            {
                Panel smallPanelReclam = new Panel();
                smallPanelReclam.Name = "panelSmall" + i.ToString();
                smallPanelReclam.Click += new EventHandler(_smallPanelReclam_Click);
                // Tag holds the row index, and the name suffix lets _bottomPanel_Resize find each
                // panel by index.
                smallPanelReclam.Tag = i;
                smallPanelReclam.BackColor = _bottomPanelColor;
                smallPanelReclam.Width = _bottomPanelWidth;
                smallPanelReclam.Height = _bottomPanelHeight;
                smallPanelReclam.Left = (left_pad + (i * _bottomPanelWidth)) + (i * _bottomSpace);
                smallPanelReclam.Top = (_bottomPanel.Height - _bottomPanelHeight) / 2;
                smallPanelReclam.Parent = _bottomPanel;
                smallPanelReclam.Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// Grows and recolours the indicator whose Tag matches and shrinks any other that still has
        /// the selected size. It shifts each one by half the size difference so its centre stays
        /// put; for example, 8 to 10 high moves Top from 6 to 5.
        /// </summary>
        private void _reclamSmallPanelSelected(int selectedPanel)
        {
            foreach (Control cont in _bottomPanel.Controls)
            {
                if (cont.Name.StartsWith("panelSmall"))
                {
                    if (Convert.ToInt32(cont.Tag) == selectedPanel)
                    {
                        if ((cont.Width != _bottomPanelWidthSelected) || (cont.Height != _bottomPanelHeightSelected))
                        {
                            cont.Height = _bottomPanelHeightSelected;
                            cont.Width = _bottomPanelWidthSelected;
                            cont.BackColor = _bottomPanelColorSelected;
                            cont.Left = cont.Left - ((_bottomPanelWidthSelected - _bottomPanelWidth) / 2);
                            cont.Top = cont.Top - ((_bottomPanelHeightSelected - _bottomPanelHeight) / 2);
                        }
                    }
                    else
                    {
                        if ((cont.Width == _bottomPanelWidthSelected) && (cont.Height == _bottomPanelHeightSelected))
                        {
                            cont.Height = _bottomPanelHeight;
                            cont.Width = _bottomPanelWidth;
                            cont.BackColor = _bottomPanelColor;
                            cont.Left = cont.Left + ((_bottomPanelWidthSelected - _bottomPanelWidth) / 2);
                            cont.Top = cont.Top + ((_bottomPanelHeightSelected - _bottomPanelHeight) / 2);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Jumps straight to the clicked ad. It is ignored while a load runs or when the ad is
        /// already the last one loaded.
        /// </summary>
        private void _smallPanelReclam_Click(object sender, EventArgs e)
        {
            if (_reclamWorker.IsBusy == false)
            {
                _selectedReclam = Convert.ToInt32(((Panel)sender).Tag);
                if (_selectedReclam != _prevSelectedReclam)
                {
                    _timerCounter = 0;
                    _reclamSmallPanelSelected(_selectedReclam);
                    _reclamWorker.RunWorkerAsync(_selectedReclam);
                    _prevSelectedReclam = _selectedReclam;
                }
            }
        }

        /// <summary>
        /// Re-centres the indicators horizontally with the same formula as
        /// _createBottomSmallPanels. It expects panels named panelSmall0 to panelSmall(n-1) to
        /// exist for every row.
        /// </summary>
        private void _bottomPanel_Resize(object sender, EventArgs e)
        {
            if (_ds.Tables.IndexOf(_dt_name) < 0)
            {
                return;
            }

            int rowsCount = _ds.Tables[_dt_name].Rows.Count;
            if (rowsCount == 0)
            {
                return;
            }

            int left_pad = (_bottomPanel.Width - ((rowsCount * _bottomPanelWidth) + (rowsCount * _bottomSpace) - _bottomSpace)) / 2;

            for (int i = 0; i < rowsCount; i++)
            {
                _bottomPanel.Controls["panelSmall" + i.ToString()].Left = left_pad + (i * _bottomPanelWidth) + (i * _bottomSpace);
            }
        }

        #endregion

        #region designer

        /// <summary>
        /// The timer is created with the components container, so disposing that container also
        /// disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The bottom strip docks at the bottom, 20 pixels high, to hold the indicators, and the
        /// image container fills the remaining space. Both get Resize handlers that keep their
        /// children centred. The worker and the one-second timer are wired here as well.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._bottomPanel = new Panel();
            this._panelImageContainer = new Panel();
            this._reclamWorker = new System.ComponentModel.BackgroundWorker();
            this._timerReclam = new Timer(this.components);
            this.SuspendLayout();
            // 
            // _bottomPanel
            // 
            this._bottomPanel.BackColor = Color.CornflowerBlue;
            this._bottomPanel.Dock = DockStyle.Bottom;
            this._bottomPanel.Location = new Point(0, 787);
            this._bottomPanel.Name = "_bottomPanel";
            this._bottomPanel.Size = new Size(1299, 20);
            this._bottomPanel.TabIndex = 0;
            this._bottomPanel.Resize += new EventHandler(this._bottomPanel_Resize);
            // 
            // _panelImageContainer
            // 
            this._panelImageContainer.BackColor = Color.White;
            this._panelImageContainer.Dock = DockStyle.Fill;
            this._panelImageContainer.Location = new Point(0, 0);
            this._panelImageContainer.Name = "_panelImageContainer";
            this._panelImageContainer.Size = new Size(1299, 787);
            this._panelImageContainer.TabIndex = 1;
            this._panelImageContainer.Resize += new EventHandler(this._panelImageContainer_Resize);
            // 
            // _reclamWorker
            // 
            this._reclamWorker.WorkerSupportsCancellation = true;
            this._reclamWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this._reclamWorker_DoWork);
            this._reclamWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this._reclamWorker_RunWorkerCompleted);
            // 
            // _timerReclam
            // 
            this._timerReclam.Interval = 1000;
            this._timerReclam.Tick += new EventHandler(this._timerReclam_Tick);
            // 
            // _ReclamPanelHuge
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this._panelImageContainer);
            this.Controls.Add(this._bottomPanel);
            this.Name = "_ReclamPanelHuge";
            this.Size = new Size(1299, 807);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
