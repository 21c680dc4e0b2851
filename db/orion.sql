-- Database of the Sto_Order_Buy plug-in (T-SQL): tables, stored procedures, and the rows the host settings point at.

CREATE TABLE orion_warehouse (
    active_warehouse_id int,
    active_warehouse_state_code nvarchar(50),
    active_warehouse_bool_field1 bit DEFAULT 0,
    active_warehouse_bool_field2 bit DEFAULT 0
)
GO
CREATE TABLE trade_warehouse (
    trade_warehouse_id int,
    trade_warehouse_bool_field1 bit DEFAULT 0,
    trade_warehouse_bool_field2 bit DEFAULT 0,
    name nvarchar(200),
    regno nvarchar(50),
    tulbur_uldeegch nvarchar(50),
    kontragent_code nvarchar(50),
    phone nvarchar(50),
    delivery_address nvarchar(500)
)
GO
CREATE TABLE company_info (
    name nvarchar(200),
    regno nvarchar(50),
    address nvarchar(500),
    bank_account nvarchar(50),
    bank_name nvarchar(200),
    option_message nvarchar(50),
    account_holder nvarchar(50)
)
GO
CREATE TABLE tulbur_uldeegch (
    code nvarchar(50),
    name nvarchar(200)
)
GO
CREATE TABLE kontragent (
    code nvarchar(50),
    name nvarchar(200),
    tulbur_uldeegch_code nvarchar(50)
)
GO
CREATE TABLE partner (
    partner_id int,
    partner_name nvarchar(200),
    regno nvarchar(50),
    warehouse_state nvarchar(50),
    web_url nvarchar(500),
    db_name nvarchar(50),
    wh_id int,
    amt_hurgelt_start decimal(18,2),
    is_recommended bit DEFAULT 0,
    phone nvarchar(50),
    email nvarchar(200),
    ads nvarchar(500),
    input_message nvarchar(500),
    online_url nvarchar(500),
    online_password nvarchar(50),
    merchant_url nvarchar(500)
)
GO
CREATE TABLE category (
    category_id int,
    partner_id int,
    parent_id int,
    category_name nvarchar(200)
)
GO
CREATE TABLE product (
    net_id nvarchar(50),
    partner_id int,
    category_id int,
    pack_barcode nvarchar(50),
    product_name nvarchar(200),
    product_name_inter nvarchar(200),
    note nvarchar(500),
    price decimal(18,2),
    price_discount decimal(18,2),
    allowed_qty decimal(18,2),
    max_qty decimal(18,2),
    stat_code nvarchar(50) DEFAULT N'ACTIVE'
)
GO
CREATE TABLE product_photo (
    product_net_id nvarchar(50),
    guid nvarchar(50),
    ext nvarchar(10),
    title nvarchar(200),
    bin varbinary(max)
)
GO
CREATE TABLE reclam (
    reclam_id int,
    partner_id int,
    adver_kind nvarchar(50),
    image_path nvarchar(500),
    title nvarchar(200),
    order_seq int,
    start_date datetime,
    warehouse_id int
)
GO
CREATE TABLE orders (
    order_guid int IDENTITY(1,1) PRIMARY KEY,
    no nvarchar(50),
    state_code nvarchar(50) DEFAULT N'BSK',
    before_check_order bit DEFAULT 0,
    state_crazy bit DEFAULT 0,
    buyer_regno nvarchar(50),
    buyer_db_name nvarchar(50),
    partner_id_seller int,
    buyer_warehouse_id int,
    tulbur_uldeegch nvarchar(50),
    kontragent_code nvarchar(50),
    delivery_address nvarchar(500),
    phone nvarchar(50),
    order_source nvarchar(50),
    confirmed_by int,
    confirmed_on datetime,
    qpay_invoice_id nvarchar(100),
    qpay_amount decimal(18,2),
    lend_amount decimal(18,2),
    coup_tag_id int,
    bank_account nvarchar(50),
    bank_name nvarchar(200),
    bank_message nvarchar(50),
    account_holder nvarchar(50)
)
GO
CREATE TABLE sales_product (
    id int IDENTITY(1,1) PRIMARY KEY,
    order_guid int,
    product_net_id nvarchar(50),
    price decimal(18,2),
    preorder_qty decimal(18,2),
    description nvarchar(200),
    inputby nvarchar(50),
    inputon datetime
)
GO
-- the order's trade amounts follow its lines (quantity changes and deletions included)
CREATE VIEW orion_atom_transact_trade AS
    SELECT order_guid AS order_id, product_net_id, CAST(preorder_qty * price AS decimal(18,2)) AS amount
    FROM sales_product WHERE ISNULL(description, N'') <> N'*PDD_0'
GO
CREATE TABLE qpay_invoice (
    id int IDENTITY(1,1) PRIMARY KEY,
    systemdate datetime,
    user_id int,
    guid nvarchar(50),
    is_canceled bit DEFAULT 0
)
GO
CREATE TABLE qpay_branch (
    id int,
    branch_code nvarchar(50),
    mcc_code nvarchar(50),
    is_active bit DEFAULT 1
)
GO
CREATE TABLE qpay_merchant_account (
    branch_code nvarchar(50),
    bank_name nvarchar(200),
    account_no nvarchar(50)
)
GO

-- suppliers (dtSupp)
CREATE PROCEDURE dbo.spAMAR_Buy_Brand_cx @auth_registration_no nvarchar(50), @DBName nvarchar(50), @is_db_online bit, @i_warehouse_id int
AS
BEGIN
    SELECT partner_id AS branch_code, partner_name AS branch_name, regno, partner_id AS orion_lic_card_number,
        warehouse_state AS orion_warehouse_state, web_url AS orion_web_url, regno AS registration_no,
        amt_hurgelt_start, is_recommended
    FROM partner
    WHERE regno <> @auth_registration_no
    ORDER BY partner_name
END
GO

-- active products with their supplier, as the product procedures return them
CREATE VIEW product_list AS
    SELECT p.partner_id AS orion_partner_id, p.category_id, p.pack_barcode, p.product_name, p.product_name AS branch_name,
        p.product_name + N' ' + p.pack_barcode AS total_query, p.price,
        CAST(CASE WHEN (SELECT COUNT(*) FROM product_photo ph WHERE ph.product_net_id = p.net_id) > 0 THEN 1 ELSE 0 END AS bit) AS image_cnt,
        p.net_id AS group_num, p.partner_id AS partner_id_seller, pa.db_name AS db_name_seller, pa.wh_id AS wh_id_seller,
        p.product_name_inter, p.note, pa.partner_name, ISNULL(p.price_discount, p.price) AS price_hyamdarsan,
        p.allowed_qty AS zuvshuuruh_too, p.max_qty AS zuvshuuruh_too_max
    FROM product p JOIN partner pa ON pa.partner_id = p.partner_id
    WHERE p.stat_code = N'ACTIVE'
GO

-- products, photos and categories of one supplier (one procedure per partner.warehouse_state)
CREATE PROCEDURE dbo.spAMAR_Buy_Products_cx @current_orion_partner_id int, @sub_partner_cs nvarchar(50), @auth_orion_partner_id int,
    @p_keyword nvarchar(200) = NULL, @p_category_id int = -1, @now_date datetime = NULL, @a_menu_stat_code_data nvarchar(50) = N'ACTIVE', @n_registration_no nvarchar(50) = NULL
AS
BEGIN
    SELECT * FROM product_list
    WHERE orion_partner_id = @current_orion_partner_id
        AND (@p_keyword IS NULL OR product_name LIKE N'%' + @p_keyword + N'%' OR pack_barcode LIKE N'%' + @p_keyword + N'%')
        AND (@p_category_id = -1 OR category_id = @p_category_id OR category_id IN (SELECT c.category_id FROM category c WHERE c.parent_id = @p_category_id))
    ORDER BY product_name

    SELECT p.partner_id AS orion_partner_id, p.partner_id AS partner_id_seller, p.net_id AS group_num, ph.guid, ph.ext, ph.title
    FROM product_photo ph JOIN product p ON p.net_id = ph.product_net_id
    WHERE p.partner_id = @current_orion_partner_id

    SELECT c.category_id AS id, c.category_id, c.parent_id, c.category_name AS branch_name, c.partner_id AS orion_partner_id
    FROM category c
    WHERE c.partner_id = @current_orion_partner_id
    ORDER BY c.category_id
END
GO

-- product drop-down of one supplier (lueProd); image_cnt is cast again because the SQL stand-in types a view's computed column from the outer CAST only
CREATE PROCEDURE dbo.spAMAR_Buy_Products_cx_AP @auth_orion_partner_id int, @now_date datetime = NULL, @n_registration_no nvarchar(50) = NULL
AS
BEGIN
    SELECT pack_barcode, branch_name, total_query, price, CAST(image_cnt AS bit) AS image_cnt
    FROM product_list
    WHERE orion_partner_id = @auth_orion_partner_id
    ORDER BY product_name
END
GO

-- keyword search over all suppliers: products and photos
CREATE PROCEDURE dbo.spAMAR_Buy_Products_Keyword @n_registration_no nvarchar(50), @p_keyword nvarchar(200), @a_menu_stat_code_data nvarchar(50) = N'ACTIVE'
AS
BEGIN
    SELECT * FROM product_list
    WHERE orion_partner_id IN (SELECT partner_id FROM partner WHERE regno <> @n_registration_no)
        AND (product_name LIKE N'%' + @p_keyword + N'%' OR pack_barcode LIKE N'%' + @p_keyword + N'%')
    ORDER BY product_name

    SELECT p.partner_id AS orion_partner_id, p.partner_id AS partner_id_seller, p.net_id AS group_num, ph.guid, ph.ext, ph.title
    FROM product_photo ph JOIN product p ON p.net_id = ph.product_net_id
    WHERE p.product_name LIKE N'%' + @p_keyword + N'%' OR p.pack_barcode LIKE N'%' + @p_keyword + N'%'
END
GO

-- product drop-down over all suppliers
CREATE PROCEDURE dbo.spAMAR_Buy_Products_AllSupplier
AS
BEGIN
    SELECT pack_barcode, branch_name, total_query + N' ' + partner_name AS total_query, price, CAST(image_cnt AS bit) AS image_cnt
    FROM product_list
    ORDER BY product_name
END
GO

-- the open basket (state BSK)
CREATE PROCEDURE dbo.spAMAR_Buy_Orders_exist @auth_registration_no nvarchar(50), @DBName nvarchar(50), @is_db_online bit
AS
BEGIN
    SELECT TOP 1 order_guid AS order_id, partner_id_seller AS orion_partner_id_seller
    FROM orders
    WHERE buyer_regno = @auth_registration_no AND state_code = N'BSK'
    ORDER BY order_guid DESC
END
GO

-- puts a product into the buyers basket of that supplier (opens the basket when there is none); returns order_id
CREATE PROCEDURE dbo.spAMAR_Buy_Basket_Add @auth_registration_no nvarchar(50), @DBName nvarchar(50), @partner_id_seller int,
    @net_id nvarchar(50), @qty decimal(18,2), @price decimal(18,2), @inputby nvarchar(50)
AS
BEGIN
    DECLARE @order_id int
    SELECT @order_id = order_guid FROM orders WHERE buyer_regno = @auth_registration_no AND partner_id_seller = @partner_id_seller AND state_code = N'BSK'
    IF @order_id IS NULL
    BEGIN
        INSERT INTO orders (buyer_regno, buyer_db_name, partner_id_seller) VALUES (@auth_registration_no, @DBName, @partner_id_seller)
        SET @order_id = SCOPE_IDENTITY()
    END
    IF EXISTS (SELECT id FROM sales_product WHERE order_guid = @order_id AND product_net_id = @net_id)
    BEGIN
        UPDATE sales_product SET preorder_qty = CASE WHEN description = N'*PDD_0' THEN @qty ELSE preorder_qty + @qty END,
            price = @price, description = NULL, inputby = @inputby, inputon = GETDATE()
        WHERE order_guid = @order_id AND product_net_id = @net_id
    END
    ELSE
    BEGIN
        INSERT INTO sales_product (order_guid, product_net_id, price, preorder_qty, inputby, inputon) VALUES (@order_id, @net_id, @price, @qty, @inputby, GETDATE())
    END
    SELECT @order_id AS order_id
END
GO

-- basket lines of one order (FBasket tables product, product_photo)
CREATE PROCEDURE dbo.spAMAR_Buy_Basket @order_id int
AS
BEGIN
    SELECT CAST(sp.preorder_qty * sp.price AS decimal(18,2)) AS total_amount, o.partner_id_seller AS seller_partner_id, pa.db_name, pa.wh_id,
        sp.product_net_id AS net_id, p.product_name, p.price AS price_amount, sp.price AS selling_price, sp.preorder_qty,
        p.max_qty AS max_order_qty, CAST(CASE WHEN p.stat_code = N'ACTIVE' THEN 0 ELSE 1 END AS bit) AS disabled,
        CAST(CASE WHEN sp.description = N'*PDD_0' THEN 1 ELSE 0 END AS bit) AS removed, sp.inputon AS searched_date
    FROM sales_product sp JOIN orders o ON o.order_guid = sp.order_guid
        JOIN product p ON p.net_id = sp.product_net_id JOIN partner pa ON pa.partner_id = p.partner_id
    WHERE sp.order_guid = @order_id AND ISNULL(sp.description, N'') <> N'*PDD_0'
    ORDER BY sp.id

    SELECT ph.product_net_id, ph.guid + ph.ext AS file_name, ph.ext, ph.bin
    FROM product_photo ph JOIN sales_product sp ON sp.product_net_id = ph.product_net_id
    WHERE sp.order_guid = @order_id
END
GO

-- ads: small ones (dtReclam), or one ad when @nReclamId is given (dtAdsOne)
CREATE PROCEDURE dbo.spAMAR_w_Promotion @adver_kind nvarchar(50), @auth_registration_no nvarchar(50), @DBName nvarchar(50),
    @is_db_online bit, @i_warehouse_id int, @nReclamId int = NULL
AS
BEGIN
    SELECT r.reclam_id AS adis_id, r.image_path AS path, CAST(NULL AS int) AS product_id, CAST(r.partner_id AS nvarchar(50)) AS branch_code,
        r.start_date AS now_date, CAST(r.order_seq AS decimal(18,2)) AS order_seq, r.title AS product_name, r.partner_id AS orion_partner_id
    FROM reclam r
    WHERE r.adver_kind = @adver_kind AND (@nReclamId IS NULL OR r.reclam_id = @nReclamId)
    ORDER BY r.order_seq
END
GO

-- big ads (_ReclamPanelHuge)
CREATE PROCEDURE dbo.spGet_LANRORIO_Reclams @MyUser nvarchar(50), @CompanyRegNo nvarchar(50), @DBName nvarchar(50),
    @CommandTimeout nvarchar(50), @warehouse_chiglel_id int, @isHuge bit
AS
BEGIN
    SELECT r.reclam_id AS id, r.image_path AS image_url, r.order_seq AS assort_nomer, pa.regno AS company_reg_no,
        r.start_date AS date_reclam_start, r.warehouse_id, r.partner_id AS branch_code, r.title AS product_name
    FROM reclam r JOIN partner pa ON pa.partner_id = r.partner_id
    WHERE r.adver_kind = CASE WHEN @isHuge = 1 THEN N'HUGE' ELSE N'SMALL' END
        AND (r.warehouse_id IS NULL OR r.warehouse_id = @warehouse_chiglel_id)
    ORDER BY r.order_seq
END
GO

-- when the search found nothing: the supplier with most products matching the keyword
CREATE PROCEDURE dbo.spAMAR_Suggest_Partner @p_keyword nvarchar(200), @i_suulgats_id int, @orion_partner_id int = NULL, @p_product_count int = 0
AS
BEGIN
    SELECT TOP 1 p.partner_id
    FROM product p
    WHERE p.stat_code = N'ACTIVE' AND @p_product_count = 0 AND (p.product_name LIKE N'%' + @p_keyword + N'%' OR p.pack_barcode LIKE N'%' + @p_keyword + N'%')
    GROUP BY p.partner_id
    ORDER BY COUNT(*) DESC
END
GO

-- seller data for the confirmation window: its online (QPay) service and merchant page, if any
CREATE PROCEDURE dbo.spAMAR_Buy_Confirm_Info @order_id int, @partner_id_seller int
AS
BEGIN
    SELECT o.buyer_regno AS buyer_code, ISNULL(pa.online_url, N'') AS web_url, ISNULL(pa.online_password, N'') AS web_password, ISNULL(pa.merchant_url, N'') AS merchant_url,
        pa.phone, pa.web_url AS website, pa.email, pa.ads, pa.input_message, pa.partner_name AS caption
    FROM orders o JOIN partner pa ON pa.partner_id = o.partner_id_seller
    WHERE o.order_guid = @order_id AND o.partner_id_seller = @partner_id_seller
END
GO

-- order confirmation (FConfirmOrder)
CREATE PROCEDURE dbo.spAMAR_Buy_Order_Confirm @order_id int, @buyer_regno nvarchar(50), @buyer_warehouse_id int,
    @tulbur_uldeegch nvarchar(50), @buyer_kontragent nvarchar(50), @buyer_address nvarchar(200), @buyer_phone nvarchar(50),
    @order_source nvarchar(50), @input_user_id int, @user_name nvarchar(50), @is_from_mobile bit,
    @qpay_invoice_id nvarchar(100) = NULL, @qpay_amount decimal(18,2) = NULL, @qpay_note nvarchar(200) = NULL,
    @is_custom_option bit, @lend_amount decimal(18,2), @is_lend bit, @coup_tag_id int = NULL,
    @option_bank_account nvarchar(50), @option_bank_name nvarchar(200), @option_message nvarchar(50), @option_account_holder nvarchar(50),
    @suulgats_id int
AS
BEGIN
    IF EXISTS (SELECT sp.id FROM sales_product sp WHERE sp.order_guid = @order_id AND ISNULL(sp.description, N'') <> N'*PDD_0' AND sp.preorder_qty > 0)
    BEGIN
        UPDATE orders SET state_code = N'CNF', no = N'PO-' + CAST(order_guid AS nvarchar(20)), buyer_regno = @buyer_regno,
            buyer_warehouse_id = @buyer_warehouse_id, tulbur_uldeegch = @tulbur_uldeegch, kontragent_code = @buyer_kontragent,
            delivery_address = @buyer_address, phone = @buyer_phone, order_source = @order_source, confirmed_by = @input_user_id,
            confirmed_on = GETDATE(), qpay_invoice_id = @qpay_invoice_id, qpay_amount = @qpay_amount, lend_amount = @lend_amount,
            coup_tag_id = @coup_tag_id, bank_account = @option_bank_account, bank_name = @option_bank_name,
            bank_message = @option_message, account_holder = @option_account_holder
        WHERE order_guid = @order_id AND state_code = N'BSK'
    END
    SELECT state_code FROM orders WHERE order_guid = @order_id
END
GO

-- the rows the host settings point at: warehouse 1, company 1234567
INSERT INTO orion_warehouse (active_warehouse_id, active_warehouse_state_code, active_warehouse_bool_field1, active_warehouse_bool_field2)
VALUES (1, N'ACTIVE', 0, 0)
GO
INSERT INTO trade_warehouse (trade_warehouse_id, trade_warehouse_bool_field1, trade_warehouse_bool_field2, name, regno, tulbur_uldeegch, kontragent_code, phone, delivery_address)
VALUES (1, 0, 0, N'Төв агуулах ХХК', N'УБ99112233', N'TU01', N'KT01', N'99112233', N'Улаанбаатар, СБД, 1-р хороо, Энхтайваны өргөн чөлөө 10')
GO
INSERT INTO company_info (name, regno, address, bank_account, bank_name, option_message, account_holder)
VALUES (N'Худалдан авагч ХХК', N'1234567', N'Улаанбаатар, СБД, 1-р хороо', N'', N'', N'', N'')
GO
