/*
 * Drives a WPF window with two tools: CPU scheduling metrics and resource-allocation checks. For
 * scheduling, a button handler reads up to ten rows of burst and arrival times into Process
 * objects and wraps them in an Algorithms subclass. It then passes that object to output, which
 * fills the result grid with per-process turnaround, waiting and response times plus Total and
 * Average rows, and shows throughput. For the resource tool, inputChapter3and4 builds
 * ProcessChapter4 rows and the available vector from text boxes, and button_Click hands them to
 * BankerAlgorithm, either once or once per request, applying or rolling back grants. Each handler
 * catches any exception and shows its message in a message box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using TestApp;

namespace Tool
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Rebuilt on each read or clear; entry i is the arrival box of row i and pairs by index
        /// with entry i of time.
        /// </summary>
        private List<TextBox> arrivalTime;
        private List<TextBox> time;
        /// <summary>
        /// Filled by inputChapter1and2 in row order, skipping rows without a positive burst; the
        /// Algorithms object is given this same list.
        /// </summary>
        private List<Process> myProcesses;

        /// <summary>
        /// Holds the scheduler built by the last button press that got past input; each run
        /// replaces it.
        /// </summary>
        private Algorithms caseAlgorithms;

        // chapter 3,4
        private List<ProcessChapter4> myProcessC4;
        /// <summary>
        /// One count per resource type; set by inputChapter3and4, then reduced or restored as Check
        /// Requests grants or rolls back each request.
        /// </summary>
        private int[] available;
        // chapter 3 to 4
        private List<TextBox> allocations;
        /// <summary>
        /// Second input column, read either as maximum or as need depending on the secondColumnItem
        /// label.
        /// </summary>
        private List<TextBox> secondColumn;

        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The foreach unboxes each element to float, so the list must hold only boxed floats, as
        /// the Algorithms metric lists do.
        /// </summary>
        private float total(ArrayList timeList)
        {
            float result = 0f;
            foreach (float element in timeList)
            {
                result = result + element;
            }
            return result;
        }

        /// <summary>
        /// Divides by the number of process entries; an empty list gives 0/0, which is NaN, but
        /// inputChapter1and2 throws before the buttons can reach this with no processes.
        /// </summary>
        private float average(ArrayList timeList)
        {
            return total(timeList) / timeList.Count;
        }

        /// <summary>
        /// Each cell calls the metric method again, and waitingTime rebuilds the turnaround list
        /// for every entry, so values are recomputed rather than cached; row labels are 1-based
        /// positions in the process list, which differ from text-box rows when empty rows were
        /// skipped.
        /// </summary>
        private void output(String name,Algorithms data)
        {
            var collection = new System.Collections.ObjectModel.ObservableCollection<TestApp.DataObject>();
            for (int index = 0; index < data.myProcesses.Count; index++)
            {
                collection.Add(new TestApp.DataObject()
                {
                    Process = (index + 1).ToString(),
                    TAT = data.turnAroundTime()[index].ToString(),
                    WT = data.waitingTime()[index].ToString(),
                    RT = data.responseTime()[index].ToString()
                });
            }
            // Add Total and Average
            collection.Add(new TestApp.DataObject()
            {
                Process = "Total",
                TAT = total(data.turnAroundTime()).ToString(),
                WT = total(data.waitingTime()).ToString(),
                RT = total(data.responseTime()).ToString()
            });
            // Averages divide the totals by the process count, e.g. TAT values 4, 6 and 8 give
            // Total 18 and Average 6. The throughput label below uses the custom format #.###,
            // which keeps at most three decimals and drops the leading zero: 3 processes over a
            // total time of 10 show as .3.
            collection.Add(new TestApp.DataObject()
            {
                Process = "Average",
                TAT = average(data.turnAroundTime()).ToString(),
                WT = average(data.waitingTime()).ToString(),
                RT = average(data.responseTime()).ToString()
            });
            // Throughput and method's name
            throughput.Content = String.Format("Throughtput = {0}/{1} = {2:#.###}",
               data.myProcesses.Count, data.totalTime(), data.throughput());
            // The name argument comes from the clicked handler and only labels the result.
            nameOfMethod.Content = "Using " + name + "  \\(^o ^)/";

            // Output all result to dataResult in GUI
            dataResult.ItemsSource = collection;
        }

        // methods inputData
        private void inputChapter1and2()
        {
            // A new list on each read, so rows from an earlier run never carry into this one.
            myProcesses = new List<Process>();

            // Both lists are rebuilt here because they may not have been set yet when the first
            // button is pressed.
            arrivalTime = new List<TextBox>() { txb_arrival_time1,
                txb_arrival_time2, txb_arrival_time3, txb_arrival_time4,
                txb_arrival_time5, txb_arrival_time6, txb_arrival_time7,
                txb_arrival_time8, txb_arrival_time9, txb_arrival_time10 };
            time = new List<TextBox>() { txb_time1,
                txb_time2, txb_time3, txb_time4, txb_time5, txb_time6,
                txb_time7, txb_time8, txb_time9, txb_time10 };

            // Ten fixed rows; a row counts only if its burst box is filled.
            for (int index = 0; index < 10; index++)
            {
                if (time[index].Text != "")
                {
                    float a;
                    // An empty arrival box means arrival at time 0.
                    if (arrivalTime[index].Text == "")
                    {
                        a = 0f;
                    }
                    else
                    {
                        // float.Parse throws on non-numeric text; the calling handler catches it
                        // and shows the message.
                        a = float.Parse(arrivalTime[index].Text);
                    }
                    float t = float.Parse(time[index].Text);
                    // A burst of 0 or less is dropped without a message, so rows with bursts 5, 0
                    // and 3 give two processes.
                    if (t > 0)
                    {
                        // Arguments go burst first, arrival second.
                        myProcesses.Add(new Process(t, a));
                    }
                }
            }
            // Reached when every row is empty or has a non-positive burst; the handlers turn this
            // into a message box.
            if (myProcesses.Count == 0)
            {
                throw new ArgumentException("No data for input");
            }
        }

        #region chapter 2 : First Come First Served

        /// <summary>
        /// Read, wrap, then output is the same order in all four scheduling handlers; output needs
        /// myProcesses filled first.
        /// </summary>
        private void bt_FCFS_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                inputChapter1and2();
                // The scheduler keeps a reference to myProcesses, as assigned in the Algorithms
                // constructor.
                caseAlgorithms = new FirstComeFirstServed(myProcesses);
                output("First Come First Served",caseAlgorithms);
            }catch(Exception message)
            {
                // Parse errors, the no-data case and any failure inside output all end here.
                MessageBox.Show(message.Message);
            }
        }

        #endregion

        #region chapter 3: Shortest Job Next

        private void bt_SJN_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                inputChapter1and2();
                caseAlgorithms = new ShortestJobNext(myProcesses);
                output("Shortest Job Next", caseAlgorithms);
            }
            catch (Exception message)
            {
                MessageBox.Show(message.Message);
            }
        }
        #endregion

        #region chapter 4: Shortest Remaining Time using data (C#)
        /// <summary>
        /// Processes whose startTime is -1 get response time 0 in the metrics, by the rule in
        /// Algorithms.responseTime.
        /// </summary>
        private void bt_SRT_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                inputChapter1and2();
                caseAlgorithms = new ShortestRemainingTime(myProcesses);
                output("Shortest Remaining Time", caseAlgorithms);
            }
            catch (Exception message)
            {
                MessageBox.Show(message.Message);
            }
        }
        #endregion

        #region chapter 5: Round Robin
        private void bt_RR_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The quantum is checked before the process rows, so a bad quantum is reported
                // even when the rows are also invalid.
                if (tbx_quantum.Text == "")
                {
                    throw new Exception("Quantum time box is empty");
                }
                // float.Parse throws on non-numeric text, caught below.
                float q = float.Parse(tbx_quantum.Text);
                // A quantum of zero or less would never use up a burst.
                if (q <= 0f)
                {
                    throw new Exception("Quantum time must be greater than 0");
                }
                inputChapter1and2();
                caseAlgorithms = new RoundRobin(q,myProcesses);
                output("Round Robin", caseAlgorithms);
            }
            catch (Exception message)
            {
                MessageBox.Show(message.Message);
            }
        }
        #endregion

        #region clear

        /// <summary>
        /// Builds the box lists itself so clearing works even before any run has assigned them.
        /// </summary>
        private void bt_clear_Click(object sender, RoutedEventArgs e)
        {
            arrivalTime = new List<TextBox>() { txb_arrival_time1,
                txb_arrival_time2, txb_arrival_time3, txb_arrival_time4,
                txb_arrival_time5, txb_arrival_time6, txb_arrival_time7,
                txb_arrival_time8, txb_arrival_time9, txb_arrival_time10 };
            time = new List<TextBox>() { txb_time1,
                txb_time2, txb_time3, txb_time4, txb_time5, txb_time6,
                txb_time7, txb_time8, txb_time9, txb_time10 };
            for (int index = 0; index < 10; index++)
            {
                time[index].Text = "";
                arrivalTime[index].Text = "";
            }
            dataResult.ItemsSource = null;
            // Restores the throughput label to its idle heading text.
            throughput.Content = "\t\t\t    Result";
            nameOfMethod.Content = "";
        }

        #endregion

        #region chapter34

        private void inputChapter3and4()
        {
            // Row i of allocations pairs with row i of secondColumn; only rows with a non-empty
            // allocation become processes, so a process's list index is its position among filled
            // rows.
            allocations = new List<TextBox>() { allocation0_txb, allocation1_txb,
            allocation2_txb, allocation3_txb, allocation4_txb, allocation5_txb,
            allocation6_txb, allocation7_txb, allocation8_txb,
            allocation9_txb };

            secondColumn = new List<TextBox>() { max0_txb, max1_txb,
            max2_txb, max3_txb, max4_txb, max5_txb,
            max6_txb, max7_txb, max8_txb, max9_txb };

            // Any label other than Need is treated as Max.
            bool isMax = true; 
            if (secondColumnItem.Text.Equals("Need"))
            {
                isMax = false;
            }

            myProcessC4 = new List<ProcessChapter4>();
            for (int index = 0; index < 10; index++)
            {
                if (!allocations[index].Text.Equals(""))
                {
                    ProcessChapter4 p = new ProcessChapter4();
                    p.allocation = convertStringToIntArray(allocations[index].Text.Trim());
                    if (isMax)
                    {
                        p.maximum = convertStringToIntArray(secondColumn[index].Text.Trim());
                        // Need = Max - Allocation per resource, e.g. max 7 5 3 with allocation 0 1
                        // 0 gives need 7 4 3.
                        p.need = minus2Arrays(p.maximum, p.allocation);
                    }
                    else if (!isMax)
                    {
                        p.need = convertStringToIntArray(secondColumn[index].Text);
                        // Max = Need + Allocation, e.g. need 7 4 3 with allocation 0 1 0 gives max
                        // 7 5 3.
                        p.maximum = plus2Arrays(p.need, p.allocation);
                    }

                    myProcessC4.Add(p);
                }
            }

            // IsChecked is a nullable bool, so comparing with true treats both unchecked and
            // indeterminate as not chosen.
            if (availableRBtn.IsChecked.Equals(true))
            {
                if (availableTxb.Text.Trim().Equals(""))
                {
                    // Shows a message when the available box is blank.
                    throw new Exception("Chưa điền available nhé.");
                }
                available = convertStringToIntArray(availableTxb.Text.Trim());
            }
            else if(resourcesInforRBtn.IsChecked.Equals(true))
            {
                if (resourcesTxb.Text.Trim().Equals(""))
                {
                    throw new Exception("Chưa điền thông tin resource");
                }
                int[] resources = convertStringToIntArray(resourcesTxb.Text.Trim());
                // Starts as zeros sized to the resource vector and adds each row's allocation,
                // e.g. resources 10 5 7 with allocations summing to 7 2 5 give available 3 3 2.
                int[] totalAllocation = new int[resources.Length];
                foreach (ProcessChapter4 p in myProcessC4)
                {
                    totalAllocation = plus2Arrays(totalAllocation, p.allocation);
                }
                available = minus2Arrays(resources, totalAllocation);
            }
        }

        private static int[] convertStringToIntArray(string value)
        {
            // Splits on spaces and newlines and drops the empty pieces left by repeated
            // separators, so "2  0 3" gives [2, 0, 3]; int.Parse throws on any non-integer token.
            string[] temp = value.Trim().Split(new char[] {' ', '\n' });
            List<string> trueString = new List<string>();
            foreach (string element in temp)
            {
                if (!element.Equals(""))
                {
                    trueString.Add(element);
                }
            }

            int[] result = new int[trueString.Count];

            for (int i = 0; i < result.Length; i++)
            {
                result[i] = int.Parse(trueString[i]);
            }
            return result;
        }

        /// <summary>
        /// Element-wise sum sized by array1; a shorter array2 makes indexing throw, and extra
        /// entries of array2 are ignored.
        /// </summary>
        private static int[] plus2Arrays(int[] array1, int[] array2)
        {
            int[] result = new int[array1.Length];
            for (int i = 0; i < array1.Length; i++)
            {
                result[i] = array1[i] + array2[i];
            }
            return result;
        }

        /// <summary>
        /// Element-wise array1 minus array2 with the same length rule as plus2Arrays; entries may
        /// go negative.
        /// </summary>
        private static int[] minus2Arrays(int[] array1, int[] array2)
        {
            int[] result = new int[array1.Length];
            for (int i = 0; i < array1.Length; i++)
            {
                result[i] = array1[i] - array2[i];
            }
            return result;
        }

        /// <summary>
        /// Each value is followed by one space, so [3, 3, 2] becomes "3 3 2 " with a trailing
        /// space.
        /// </summary>
        private static string intArrayToString(int[] array)
        {
            StringBuilder sb = new StringBuilder();
            foreach (int element in array)
            {
                sb.AppendFormat("{0} ", element.ToString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// True when every entry of array1 is at most the matching entry of array2, checked over
        /// array1's length; [1, 0, 2] against [3, 3, 2] gives true, and an empty array1 gives true.
        /// </summary>
        private static bool lessEqual(int[] array1, int[] array2)
        {
            for (int i = 0; i < array1.Length; i++)
            {
                if (array1[i] > array2[i])
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Checks that both combo boxes have a value, then branches on the exact text of the chosen
        /// problem.
        /// </summary>
        private void button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (selectTool.Text.Equals(""))
                {
                    throw new Exception("Chưa chọn kiểu bài toán");
                }
                if (secondColumnItem.Text.Equals(""))
                {
                    throw new Exception("Chưa chọn nhãn cho cột input thứ 2 (Max or Need?)");
                }
                // Exact text match; a value matching none of the three branches leaves the result
                // box unchanged.
                if (selectTool.Text.Equals("Safe/Unsafe (Banker Alg)"))
                {
                    problemInfor.Text = "Bài toán sử dụng Banker Alg để xác định xem safestae hay unsafe state\n" +
                        "Chú ý: Kiểm tra lại đề cho Max hay Need";
                    inputChapter3and4();
                    BankerAlgorithm bankA = new BankerAlgorithm(myProcessC4);
                    // inputChapter3and4 must run first so available is set for this check.
                    resultTxb.Text = bankA.result(available).status;

                }
                else if (selectTool.Text.Equals("Deadlock detection"))
                {
                    problemInfor.Text = "Bài toán kiểm tra xem có deadlock hay không\n" + "Chú ý: Request = Need (chọn Need)";
                    // Detection requires the second column to be read as Need, since those values
                    // are treated as the requests.
                    if (!secondColumnItem.Text.Equals("Need"))
                    {
                        throw new Exception("Với bài toán deadlock, cột input thứ 2 là Need");
                    }
                    inputChapter3and4();
                    BankerAlgorithm bankB = new BankerAlgorithm(myProcessC4);
                    resultTxb.Text = bankB.result(available).status;
                }
                else if (selectTool.Text.Equals("Check Requests"))
                {
                    problemInfor.Text = "Bài toán kiểm tra các request có hợp lệ ko?\n" +
                        "Chú ý: Giả sử Req[0] = [2, 0, 3], Req[4] = [1, 0, 0] => Nhập như ví dụ";
                    List<Request> requests = new List<Request>();
                    // The i-th rank pairs with the i-th request line; more lines than ranks throws
                    // an index error, and extra ranks are ignored.
                    int[] processRanks = convertStringToIntArray(requestRankTxb.Text.Trim());
                    // Lines split on '\n' only; a trailing '\r' left on a token is accepted
                    // because int.Parse allows trailing white space.
                    string[] requestLines = requestInforTxb.Text.Trim().Split(new char[]{'\n'});
                    // convert two variable above
                    for (int i = 0; i < requestLines.Length; i++)
                    {
                        // A struct local must have both fields assigned before it is used, which
                        // the next two lines do.
                        Request r;
                        r.processRank = processRanks[i];
                        r.requestInfor = convertStringToIntArray(requestLines[i]);
                        requests.Add(r);
                    }

                    StringBuilder res = new StringBuilder();
                    // Read after the requests are parsed, so malformed request text fails before
                    // the table is read.
                    inputChapter3and4();
                    BankerAlgorithm bankC = new BankerAlgorithm(myProcessC4);

                    // Requests are handled in order, and kept grants carry over, so each later
                    // request sees the reduced available and updated rows.
                    foreach (Request r in requests)
                    {
                        // A rank is a position among filled allocation rows; an out-of-range rank
                        // throws and aborts the whole check.
                        if (lessEqual(r.requestInfor, myProcessC4[r.processRank].need))
                        {
                            if (lessEqual(r.requestInfor, available))
                            {
                                // Tentative grant: available 3 3 2 with request 1 0 2 becomes 2 3
                                // 0, while this process's allocation rises and its need falls by
                                // the same amounts.
                                available = minus2Arrays(available, r.requestInfor);
                                myProcessC4[r.processRank].allocation = plus2Arrays(myProcessC4[r.processRank].allocation,r.requestInfor);
                                myProcessC4[r.processRank].need = minus2Arrays(myProcessC4[r.processRank].need, r.requestInfor);
                                // Passes the modified rows back to the checker before re-running
                                // it with the new available.
                                bankC.input(myProcessC4);
                                Result re = bankC.result(available);
                                if (re.isSafe)
                                {
                                    string availableString = intArrayToString(available);
                                    string allocationString = intArrayToString(myProcessC4[r.processRank].allocation);
                                    string needString = intArrayToString(myProcessC4[r.processRank].need);

                                    res.AppendFormat("Request[{0}]: Done! Many things are changed\n", r.processRank);
                                    res.AppendFormat("\tAvailable = {0}\n", availableString);
                                    res.AppendFormat("\tAllocation[{0}] = {1}\n", r.processRank, allocationString);
                                    res.AppendFormat("\tNeed[{0}] = {1}\n", r.processRank, needString);
                                    res.Append("\t" + re.status + "\n\n");
                                }
                                else
                                {
                                    // Reverses all three updates, so a refused request leaves the
                                    // state as it was and the loop moves on.
                                    available = plus2Arrays(available, r.requestInfor);
                                    myProcessC4[r.processRank].allocation = minus2Arrays(myProcessC4[r.processRank].allocation, r.requestInfor);
                                    myProcessC4[r.processRank].need = plus2Arrays(myProcessC4[r.processRank].need, r.requestInfor);
                                    res.AppendFormat("Request[{0}]: request is unsafe => stop\n", r.processRank);
                                    res.Append("\t" + re.status + "\n\n");
                                }
                            }
                            else
                            {
                                // The request is not granted and the loop continues with the next
                                // one.
                                res.AppendFormat("Request[{0}]: request[{0}] > available => wait\n\n", r.processRank);
                            }
                        }
                        else
                        {
                            res.AppendFormat("Request[{0}]: request[{0}] > need[{0}] => error\n\n", r.processRank);
                            // A request above need ends the loop, so later requests are not
                            // reported.
                            break;
                        }
                    }
                    resultTxb.Text = res.ToString();
                }
            }catch(Exception message)
            {
                MessageBox.Show(message.Message);
            }
        }

        /// <summary>
        /// Switches input to the resources box; the placeholder text put in the disabled available
        /// box is never parsed, since inputChapter3and4 reads only the checked option's box.
        /// </summary>
        private void resourcesInforRBtn_check(object sender, RoutedEventArgs e)
        {
            resourcesTxb.IsEnabled = true;
            resourcesTxb.Text = "";
            availableTxb.IsEnabled = false;
            availableTxb.Text = "Có bug đừng chửi thầm =))";
        }

        /// <summary>
        /// Mirror of resourcesInforRBtn_check, enabling the available box instead.
        /// </summary>
        private void availableRBtn_check(object sender, RoutedEventArgs e)
        {
            resourcesTxb.IsEnabled = false;
            resourcesTxb.Text = "Be like handsome Khoa";
            availableTxb.IsEnabled = true;
            availableTxb.Text = "";
        }

        /// <summary>
        /// Leaves the radio and combo box selections unchanged.
        /// </summary>
        private void clearChapter34Btn_Click(object sender, RoutedEventArgs e)
        {
            allocations = new List<TextBox>() { allocation0_txb, allocation1_txb,
            allocation2_txb, allocation3_txb, allocation4_txb, allocation5_txb,
            allocation6_txb, allocation7_txb, allocation8_txb,
            allocation9_txb };
            secondColumn = new List<TextBox>() { max0_txb, max1_txb,
            max2_txb, max3_txb, max4_txb, max5_txb,
            max6_txb, max7_txb, max8_txb, max9_txb };
            // The row lists are built here too, so the rows are emptied even before any Solve.
            for (int i = 0; i < 10; i++)
            {
                allocations[i].Text = "";
                secondColumn[i].Text = "";
            }
            availableTxb.Text = "";
            resourcesTxb.Text = "";
            requestRankTxb.Text = "";
            requestInforTxb.Text = "";
            resultTxb.Text = "";
        }

        /// <summary>
        /// processRank indexes myProcessC4, and requestInfor holds one requested count per resource
        /// type.
        /// </summary>
        private struct Request
        {
            public int processRank;
            public int[] requestInfor;
        }
    }
}
