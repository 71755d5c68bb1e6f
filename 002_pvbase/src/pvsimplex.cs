/*
 * Solves a linear program read from a binary file with a two-phase tableau simplex method, then
 * writes each variable's value as an Int32 label and a double. OptimalizacniVypocet opens the
 * output file. VstupniData fills the shared fields: tableau a, right sides b, row type codes im,
 * the objective row and the factor d. Simplex92 normalises rows, adds surplus columns and, when
 * needed, a phase-one cost row, then calls Algoritmus. Algoritmus repeatedly pivots through
 * RadekPivotu and Pivotace, and Tisk writes the result. All arrays are 1-based, and the fields
 * carry state between these calls, so they must run in this order.
 */
using System;
using System.IO;

public class PVSimplex
{
    /// <summary>
    /// m and n are the current row and column counts and grow or shrink inside Simplex92; faze is
    /// the phase (1 or 2), err the result code and krok a pivot counter, while i1 is reused as a
    /// counter by several methods.
    /// </summary>
    private int NM, Nmax, Mmax, m, n,i1, faze, err, np, npp, np1, m1, m2, iza, krok, it;
    private double x, d, pres;
    /// <summary>
    /// im first holds row type codes; from Simplex92 on it holds labels, where entries 1..n name
    /// the nonbasic columns and entry n+p names the basic variable of row p. ip lists the rows,
    /// later the labels, that need an artificial variable; iz lists excluded or zero-cost columns.
    /// </summary>
    private int[]  im, i2, iz, ip;
    /// <summary>
    /// Rows 1..m are constraints, row m+1 the objective and row m+2 the phase-one cost; the extra
    /// columns leave room for up to m surplus columns added later.
    /// </summary>
    private double[,] a;
    private double[]  b, pm, pc, y, pw;
    private FileStream fs;
    private BinaryWriter sw;

    /// <summary>
    /// Reads, in order, Int32 m and n, the m×n matrix row by row as doubles, m doubles for b, m
    /// Int32 row type codes, n objective doubles and the double d. Any failure stores the exception
    /// message in chybovazprava and returns at once, leaving later fields unset; the caller checks
    /// only that message.
    /// </summary>
    private void VstupniData(string soubor, out string chybovazprava)
    {
       
        chybovazprava = "";
        FileStream fs;
        BinaryReader sr;
        try
        {
            fs = new FileStream(soubor, FileMode.Open);
            sr = new BinaryReader(fs);
        }
        catch (Exception ex)
        { chybovazprava = ex.Message;
        return; }

        // Tolerance used for every comparison against zero in the solver.
        pres = 0.00000000001;
        
        try
        {
            m = sr.ReadInt32();
            n = sr.ReadInt32();
        }
        catch (Exception ex)
        {
            chybovazprava = ex.Message;
            sr.Close();
            return;
        }
        // Mmax is the phase-one row index m+2, which Simplex92 also uses to keep a copy of the
        // objective.
        Nmax = n + 2;
        Mmax = m + 2;
        NM = Nmax + Mmax;

        try
        {
            a = new double[m+2+1, n + 1+m+2];
        }
        catch (Exception ex)
        {
            chybovazprava = ex.Message;
            sr.Close();
            return;
        }
        
        
        try
        {

            for (int p1 = 1; p1 <= m; p1++)
            {
                for (int p2 = 1; p2 <= n; p2++)
                {
                    a[p1, p2] = sr.ReadDouble();
                }
            }
        }
        catch (Exception ex)
        {
            chybovazprava = ex.Message;
            sr.Close();
            return;
        }

        try
        {
            b = new double[m+2+1];
        }
        catch (Exception ex)
        {
            chybovazprava = ex.Message;
            sr.Close();
            return;
        }
       
        try
        {
            for (int p1 = 1; p1 <= m; p1++)
            {
                b[p1] = sr.ReadDouble();
            }
        }
        catch (Exception ex)
        {
            chybovazprava = ex.Message;
            sr.Close();
            return;
        }

        try
        {
            im = new int[2 * m + n + 2 + 1];
        }
        catch (Exception ex)
        {
            chybovazprava = ex.Message;
            sr.Close();
            return;
        }
         // Zeroed so that codes beyond the m read from the file are defined.
         for (int p1 = 1; p1 < im.Length; p1++)
         {
             im[p1] = 0;
         }
         try
         {
             for (int p1 = 1; p1 <= m; p1++)
             {
                 im[p1] = sr.ReadInt32();
             }
         }
        catch (Exception ex)
        {
            chybovazprava = ex.Message;
            sr.Close();
            return;
        }
        
        try
        {
            for (int p2 = 1; p2 <= n; p2++)
            {
                a[m + 1, p2] = sr.ReadDouble();
            }
        }
        catch (Exception ex)
        {
            chybovazprava = ex.Message;
            sr.Close();
            return ;
        }
       
        // Both cost rows start with a zero right side.
        b[m + 1] = 0;
        b[m + 2] = 0;
        
        
        try
        {
            d = sr.ReadDouble();
        }
        catch (Exception ex)
        {
            chybovazprava = ex.Message;
            sr.Close();
            return;
        }
       
        i1 = 0;

        try
        {
            i2 = new int[n];
            pc = new double[n];
            y = new double[n];
            iz = new int[n + 2 * m + 3];
            ip = new int[2 * m + n + 3];
            pm = new double[n + 2 * m + 3];
            pw = new double[n + 2 * m + 3];
        }
        catch (Exception ex)
        {
            chybovazprava = ex.Message;
            sr.Close();
            return;
        }
       sr.Close();
    }

    /// <summary>
    /// Writes one Int32 label and one double for each label 1..np1. A label in a column excluded
    /// during the search for a pivot row gets a running index i1 instead of a value. A label in a
    /// nonbasic position 1..n gets pm. A basic label in row q-n gets that row's b plus pm. A label
    /// not found in im writes nothing.
    /// </summary>
    private void Tisk()
    {
        i1 = 0;

        int p1 = 1;

        do
        {
            bool vyloucena = false;
            if (iza != 0)
                for (int p = 1; p <= iza; p++)
                    if (im[iz[p]] == p1)
                    {
                        vyloucena = true;
                        break;
                    }

            if (vyloucena)
            {
                i1++;
                sw.Write(p1);
                sw.Write((double)i1);
            }
            else
            {
                int q = 0;
                // NM was reset to m+n by Algoritmus, so every current label position is searched.
                for (int p2 = 1; p2 <= NM; p2++)
                    if (im[p2] == p1)
                    {
                        q = p2;
                        break;
                    }

                if (q > 0)
                {
                    if (q <= n)
                    {
                        sw.Write(p1);
                        sw.Write(pm[p1]);
                    }
                    else
                    {
                        int p2_ = q - n;
                        // pm is added only for the write and subtracted again afterward, leaving b
                        // unchanged.
                        b[p2_] = b[p2_] + pm[p1];
                        if (iza != 0)
                        {
                            for (int p = 1; p <= iza; p++)
                            {
                                int p2_2 = iz[p];
                                pw[p] = -1 * a[p2_, p2_2];
                            }
                            Console.WriteLine(p1.ToString() +"  "+ b[p2_]);
                        }
                        sw.Write(p1);
                        sw.Write(b[p2_]);
                        b[p2_] = b[p2_] - pm[p1];
                    }
                }
            }

            p1++;
        } while (p1 <= np1);
    }

    /// <summary>
    /// Minimum-ratio test on column pp: among rows 1..m with a positive entry, returns the row with
    /// the smallest b/a, or 0 when none qualifies. The strict comparison keeps the first row on
    /// ties. Example: entries 2, 1, -1 with b 4, 3, 5 give ratios 2 and 3, so row 1 is returned.
    /// </summary>
    private int RadekPivotu(int pp)
    {
        int p1 = 0;
        i1 = 0;
        double pc = 1e12;
        for (int p = 1; p <= m; p++)
        {
            if (a[p, pp] > 0)
            {
                x = b[p] / a[p, pp];
                // i1 counts ratios equal to the best found so far at that moment, not necessarily
                // equal to the final minimum.
                if (pc == x)
                    i1++;
                if (x < pc)
                {
                    p1 = p;
                    pc = x;
                }
            }
        }

        return p1;
    }

    /// <summary>
    /// Exchange step on pivot a[p1,pp] over rows 1..p2: the pivot row is divided by x and its pivot
    /// entry becomes 1/x, other rows subtract multiples of it, and the pivot column becomes -a/x,
    /// so that column now belongs to the leaving variable. Example: x = 2 and b = 4 give b = 2 and
    /// entry 0.5; another row with column entry 3 and b = 10 gets b = 4 and entry -1.5.
    /// </summary>
    private void Pivotace(int p1, int pp, int p2)
    {
        int p, q, pa;
        double pw;

        x = a[p1, pp];
        a[p1, pp] = 1;
        b[p1] = b[p1] / x;

        // Other rows keep their old pivot-column entry during this loop and the next one, because
        // those entries are the multipliers; they are overwritten only in the last step.
        for (q = 1; q <= n; q++)
        {
            a[p1, q] = a[p1, q] / x;
            if (q == pp)
                continue;
            pw = a[p1, q];
            for (p = 1; p <= p2; p++)
            {
                if (p == p1)
                    continue;
                a[p, q] = a[p, q] - a[p, pp] * pw;
            }
        }

        for (p = 1; p <= p2; p++)
        {
            if (p == p1)
                continue;
            b[p] = b[p] - a[p, pp] * b[p1];
            a[p, pp] = -1 * a[p, pp] / x;
        }

        // Swaps the entering column's label with the leaving row's label.
        pa = im[pp];
        im[pp] = im[p1 + n];
        im[p1 + n] = pa;
        krok = krok + 1;
    }

    /// <summary>
    /// Runs simplex iterations on cost row p2 (m+2 in phase one, m+1 in phase two), always entering
    /// the column with the most negative cost. Phase two stops once no cost is below -pres. Phase
    /// one returns normally once no cost is below -pres and |b[m+2]| is below pres. It sets err = 1
    /// unless a negative cost remains with b[m+2] at most pres.
    /// </summary>
    private void Algoritmus()
    {
        int pp, p1, p2, p, q;

        int q2 = 0;

        krok = 1;
        err = 0;
        // Label count that Tisk searches.
        NM = m + n;

        p2 = m + 2;
        if (faze == 2)
            p2 = m + 1;

        double pc;
        bool log;

        while (true)
        {
            pp = 0;
            pc = 1e12;

            for (p = 1; p <= n; p++)
                if (a[p2, p] < pc)
                {
                    pp = p;
                    pc = a[p2, p];
                }

            if (faze == 2)
            {
                if (pc + pres > 0)
                    break;
            }
            else
            {
                if (pc + pres > 0 && Math.Abs(b[m + 2]) < pres)
                    return;

                if (!(pc + pres <= 0 && b[m + 2] <= pres))
                {
                    err = 1;
                    it = 1;
                    return;
                }
            }

            iza = 0;
            // When the chosen column has no positive entry, it is put in iz, and the next most
            // negative column outside iz is tried; iza counts those excluded.
            while (true)
            {
                p1 = RadekPivotu(pp);
                if (p1 != 0)
                    break;

                if (iza == 0)
                {
                    iz[1] = pp;
                    iza = iza + 1;
                }

                pc = 1e12;
                for (q = 1; q <= n; q++)
                {
                    log =true;
                    for (p = 1; p <= iza; p++)
                    {
                        if (q == iz[p])
                            log = false;
                    }
                    if (log && a[p2, q] < pc)
                    {
                        pp = q;
                        pc = a[p2, q];
                    }
                }

                // No remaining column has a usable pivot row, so err becomes 4 and the current
                // values are still written.
                if (iza == n || pc + pres > 0)
                {
                    err = 4;
                    Tisk();
                    return;
                }

                iza = iza + 1;
                iz[iza] = pp;
            }

            Pivotace(p1, pp, p2);
        }

        // After phase two, columns whose cost is within pres of zero are collected; each that has
        // a ratio row is pivoted in after Tisk has written the result.
        q2 = 0;
        for (q = 1; q <= n; q++)
            if (Math.Abs(a[p2,q]) <= pres)
            {
                q2 = q2 + 1;
                iz[q2] = q;
            }
        if (q2 <= 0)
        {
            Tisk();
            return;
        }

        Tisk();

        for (q = 1; q <= q2; q++)
        {
            pp = iz[q];
            p1 = RadekPivotu(pp);
            if (p1 != 0)
                Pivotace(p1, pp, p2);
        }
    }

    /// <summary>
    /// Returns false, and increments i1, when the label at position i is one of the artificial
    /// labels in ip; Simplex92 uses that count to shift later columns left.
    /// </summary>
    private bool Log(Int32 i)
    {
        for (Int32 pn = 1; pn <= np; pn++)
        {
            if (im[i] == ip[pn])
            {
                i1 = i1 + 1;
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Builds the starting tableau and runs one or two phases. Rows with negative b are negated
    /// together with their type code, so every right side becomes nonnegative. The objective is
    /// multiplied by -d and saved in row Mmax. If any rows need artificial variables, phase one
    /// minimises their sum, the artificial columns and labels are removed, and phase two follows.
    /// </summary>
    private void Simplex92()
    {
        int q;
        err = 0;

        if (pres < 0)
            pres = 0;

        for (int p = 1; p <= m; p++)
        {
            if (b[p] >= 0)
                continue;
            for (q = 1; q <= n; q++)
            {
                a[p, q] = -1 * a[p, q];
            }

            im[p] = -1 * im[p];
            b[p] = -1 * b[p];
        }

        npp = n + 1;
        for (q = 1; q <= n; q++)
        {
            a[m + 1, q] = -1 * a[m + 1, q] * d;
            a[Mmax, q] = a[m + 1, q];
        }

        b[m + 1] = d * b[m + 1];
        b[Mmax] = b[m + 1];

        for (int p = 1; p <= Nmax; p++)
        {
            pm[p] = 0;
        }

        m1 = m;
        if (i1 > 0)
        {
            for (q = 1; q <= i1; q++)
            {
                if (i2[q] <= 0 || i2[q] > n)
                {
                    err = 3;
                    return;
                }

                x = y[q];
                if (pc[q] > 0)
                {
                    pm[i2[q]] = pc[q];
                    for (int p = 1; p <= m; p++)
                    {
                        b[p] = b[p] - pc[q] * a[p, i2[q]];
                    }
                }

                if (x == 0 && pc[q] != 0)
                {
                    err = 3;
                    return;
                }

                if (x == 0 && pc[q] == 0)
                {
                    m1 = m1 + 1;
                    if (m1 > Mmax - 2)
                    {
                        err = 2;
                        return;
                    }

                    im[m1] = 0;
                    b[m1] = 0;
                }

                if (x > 0)
                {
                    m1 = m1 + 1;
                    if (m1 > Mmax - 2)
                    {
                        err = 2;
                        return;
                    }

                    im[m1] = -1;
                    b[m1] = x - pm[i2[q]];
                }

                if (x < 0) continue;
                for (int p = 1; p <= n; p++)
                {
                    a[m1, p] = 0;
                }

                a[m1, i2[q]] = 1;
            }
        }

        // Repeats the sign normalisation over rows 1..m1, which includes any rows appended above.
        for (int p = 1; p <= m1; p++)
        {
            if (b[p] >= 0)
                continue;
            for (q = 1; q <= n; q++)
            {
                a[p, q] = -1 * a[p, q];
            }

            im[p] = -im[p];
            b[p] = -1 * b[p];
        }

        m = m1;

        // Restores the objective from the copy in row Mmax and clears the phase-one row.
        b[m + 1] = b[Mmax];
        for (q = 1; q <= n; q++)
        {
            a[m + 1, q] = a[Mmax, q];
            b[m + 1] = b[m + 1] - pm[q] * a[m + 1, q];
            a[m + 2, q] = 0;
        }

        faze = 2;
        np = 0;
        m1 = m + 1;
        m2 = m + 2;

        // A row with a negative code keeps its slack as basic variable. A positive code adds a
        // surplus column with -1 in that row. Zero or positive codes record the row in ip and
        // switch to phase one.
        for (int p = 1; p <= m; p++)
        {
            if (im[p] < 0)
                continue;
            if (im[p] > 0)
            {
                n = n + 1;
                for (int p1 = 1; p1 <= m2; p1++)
                {
                    a[p1, n] = 0;
                }

                a[p, n] = -1;
            }

            np = np + 1;
            ip[np] = p;
            faze = 1;
        }

        np1 = n + m;
        for (int p1 = 1; p1 <= n + m; p1++)
            im[p1] = p1;

        if (faze == 2)
        {
            Algoritmus();
            return;
        }

        // The phase-one row is minus the sum of the artificial rows; rows with b 3 and 5 give
        // b[m+2] = -8. ip entries become the labels n+row of the artificial variables.
        b[m + 2] = 0;
        for (int pn = 1; pn <= np; pn++)
        {
            i1 = ip[pn];
            ip[pn] = ip[pn] + n;
            b[m + 2] = b[m + 2] - b[i1];
            for (q = 1; q <= n; q++)
            {
                a[m + 2, q] = a[m + 2, q] - a[i1, q];
            }
        }

        Algoritmus();
        if (err != 0)
            return;
        // Compacts columns: each column with an artificial label is skipped, and later ones move
        // left by the number skipped so far; only rows up to m1 = m+1 are copied, so the phase-one
        // row is dropped.
        i1 = 0;
        for (q = 1; q <= n; q++)
        {
            if (!(Log(q)))
                continue;
            if (i1 == 0)
                continue;
            int pp = q - i1;
            for (int p1 = 1; p1 <= m1; p1++)
            {
                a[p1, pp] = a[p1, q];
            }

            im[pp] = im[q];
        }

        n = n - np;

        // Moves the basic labels down by np; if any basic label is still artificial, err becomes 5
        // and phase two is not run.
        for (q = n + 1; q <= n + m; q++)
        {
            for (int p1 = 1; p1 <= np; p1++)
            {
                if (ip[p1] != im[q + np])
                    continue;
                err = 5;
                return;
            }

            im[q] = im[q + np];
        }

        faze = 2;
        Algoritmus();
        return;
    }

    /// <summary>
    /// Creates the output file first, so it exists even when input fails. Result is 9 on a read
    /// error, otherwise err: 0 on success, 1 when phase one finds no feasible point, 4 when no
    /// improving column has a pivot row, and 5 when an artificial variable stays basic.
    /// </summary>
    public void OptimalizacniVypocet(string VstupniSoubor, string VystupniSoubor, out int Result, out string chybovazprava)
    {
        fs = new FileStream(VystupniSoubor, FileMode.Create);
        sw = new BinaryWriter(fs);

        err = 0;

        VstupniData(VstupniSoubor, out chybovazprava);

        if (chybovazprava.Length > 0)
        { 
            Result = 9;
            sw.Close();
            return;
        }

        Simplex92();

        Result = err;
        sw.Close();
    }
}
